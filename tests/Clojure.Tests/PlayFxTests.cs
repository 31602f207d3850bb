using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class PlayFxTests
    {
        const string Audio = "nornerio.integrated-client.design.game.game-audio";

        static Keyword D(string name) { return Keyword.intern("design", name); }

        [Fact]
        public void GameAudioNamesCombinationsAndVoices()
        {
            Require(Audio);
            IFn tag = Fn(Audio, "cards-combi->audio-tag");
            Assert.Equal("对3", tag.invoke(Read("[{:suit :h :num :3} {:suit :s :num :3}]"), Read("{:combi-type :pair}")));
            Assert.Equal("大王", tag.invoke(Read("[{:suit :j :num :r}]"), Read("{:combi-type :single}")));
            Assert.Equal("炸弹", tag.invoke(Read("[{:suit :j :num :r} {:suit :j :num :r} {:suit :j :num :b} {:suit :j :num :b}]"), Read("{:combi-type :bomb}")));
            Assert.Null(tag.invoke(Read("[]"), Read("{:combi-type :unknown}")));
            // the player at pos 2 is "u2", a female user of region 0201; :gd voices keep to the default region
            object users = Read("{2 \"u2\"}");
            IFn at = new UserAt(users);
            IFn type = (IFn)Core("constantly", K("eqw"));
            object ctx = RT.map(D("showing-game-user-pos"), at, D("f-sub-game-type"), type,
                D("f-user-gender"), Core("constantly", Keyword.intern("user.avatar-gender", "female")),
                D("f-user-region-id"), Core("constantly", "0201"));
            ctx = Core("merge", ctx, RT.var(Audio, "system-map").getRawRoot());
            IFn voice = Fn(Audio, "player-voice-from-ctx");
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/audio :voice \"80分\" :region \"0201\" :gender \"female\"}"),
                voice.invoke(ctx, null, 2L, Fn(Audio, "bid-description").invoke(80L))));
            Assert.Null(voice.invoke(ctx, null, 2L, null));
            object gd = Core("assoc", ctx, D("f-sub-game-type"), Core("constantly", K("gd")));
            Assert.Null(RT.get(voice.invoke(gd, null, 2L, "对3"), K("region")));
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/audio :tags [\"0801\" \"甩牌错误\"]}"),
                Fn(Audio, "system-voice").invoke(RT.get(RT.var(Audio, "default-region").getRawRoot(), K("eqw")), "甩牌错误")));
            // eqw: a leading single of trump (a 7) says 吊主, a leading heart says its suit, a following single nothing
            IFn eqw = Fn(Audio, "eqw-cards-combi->audio-tag");
            object leading = RT.map(D("f-sub-game-summary"), Core("constantly", Read("{:main-suit :s}")), D("f-on-turn-moves"), Core("constantly", Read("{:moves [1]}")));
            object following = Core("assoc", leading, D("f-on-turn-moves"), Core("constantly", Read("{:moves [1 2]}")));
            Assert.Equal("吊主", eqw.invoke(Read("[{:suit :h :num :7}]"), Read("{:combi-type :single}"), leading, null));
            Assert.Equal("红桃", eqw.invoke(Read("[{:suit :h :num :k}]"), Read("{:combi-type :single}"), leading, null));
            Assert.Null(eqw.invoke(Read("[{:suit :h :num :k}]"), Read("{:combi-type :single}"), following, null));
            Assert.Equal("甩", eqw.invoke(Read("[{:suit :s :num :k} {:suit :j :num :b}]"), Read("{:combi-type :throw}"), leading, null));
            Assert.Null(eqw.invoke(Read("[{:suit :s :num :k} {:suit :h :num :k}]"), Read("{:combi-type :throw}"), leading, null));
        }

        /// <summary>showing-game-user-pos as the callers call it: (f :pos pos :user).</summary>
        class UserAt : AFn
        {
            readonly object users;
            public UserAt(object users) { this.users = users; }
            public override object invoke(object k, object pos, object field) { return RT.get(users, pos); }
        }
    }
}
