/*
 * Drives the game-audio and play-fx design namespaces with hand-built context maps. Keys in the
 * design namespace are bound to constant functions and to UserAt, then merged with the audio
 * namespace's system-map. The first test checks the audio tag chosen for card combinations, the
 * voice hyperlink built for a player, and the lead and follow rules for the eqw game type. The
 * second test runs a four-card bomb through move-timeline. It checks for a timed audio link, a
 * timer that later shows the card state, and an avatar animation that carries the bomb effect.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class PlayFxTests
    {
        const string Audio = "nornerio.integrated-client.design.game.game-audio";

        /// <summary>
        /// Context keys all live in the design namespace, so keyword construction for them goes
        /// through this helper.
        /// </summary>
        static Keyword D(string name) { return Keyword.intern("design", name); }

        [Fact]
        public void GameAudioNamesCombinationsAndVoices()
        {
            Require(Audio);
            IFn tag = Fn(Audio, "cards-combi->audio-tag");
            // The tag depends on both the cards and the combination type.
            Assert.Equal("对3", tag.invoke(Read("[{:suit :h :num :3} {:suit :s :num :3}]"), Read("{:combi-type :pair}")));
            Assert.Equal("大王", tag.invoke(Read("[{:suit :j :num :r}]"), Read("{:combi-type :single}")));
            Assert.Equal("炸弹", tag.invoke(Read("[{:suit :j :num :r} {:suit :j :num :r} {:suit :j :num :b} {:suit :j :num :b}]"), Read("{:combi-type :bomb}")));
            // An empty play of an unknown type has no tag, so the result is nil.
            Assert.Null(tag.invoke(Read("[]"), Read("{:combi-type :unknown}")));
            // the player at pos 2 is "u2", a female user of region 0201; :gd voices keep to the default region
            object users = Read("{2 \"u2\"}");
            // UserAt answers the three-argument showing-game-user-pos call from the users map, so
            // pos 2 reads as "u2".
            IFn at = new UserAt(users);
            // Constant functions make every context lookup give the same value, whatever game or
            // user it is asked about.
            IFn type = (IFn)Core("constantly", K("eqw"));
            object ctx = RT.map(D("showing-game-user-pos"), at, D("f-sub-game-type"), type,
                D("f-user-gender"), Core("constantly", Keyword.intern("user.avatar-gender", "female")),
                D("f-user-region-id"), Core("constantly", "0201"));
            // Clojure merge keeps the rightmost value, so where keys clash the namespace's
            // system-map entry wins over the test's entry.
            ctx = Core("merge", ctx, RT.var(Audio, "system-map").getRawRoot());
            IFn voice = Fn(Audio, "player-voice-from-ctx");
            // The expected link carries the bid description as :voice. Its :region and :gender
            // strings come from the context functions, with the gender keyword reduced to its
            // name.
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/audio :voice \"80分\" :region \"0201\" :gender \"female\"}"),
                voice.invoke(ctx, null, 2L, Fn(Audio, "bid-description").invoke(80L))));
            // With nil text to say, no voice link is built.
            Assert.Null(voice.invoke(ctx, null, 2L, null));
            // assoc replaces only the game-type function and keeps every other context entry, so
            // any change in the result comes from the game type alone.
            object gd = Core("assoc", ctx, D("f-sub-game-type"), Core("constantly", K("gd")));
            Assert.Null(RT.get(voice.invoke(gd, null, 2L, "对3"), K("region")));
            // system-voice takes its region from default-region's entry for eqw. It puts region
            // and text together under :tags instead of separate :voice and :region keys.
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/audio :tags [\"0801\" \"甩牌错误\"]}"),
                Fn(Audio, "system-voice").invoke(RT.get(RT.var(Audio, "default-region").getRawRoot(), K("eqw")), "甩牌错误")));
            // eqw: a leading single of trump (a 7) says 吊主, a leading heart says its suit, a following single nothing
            IFn eqw = Fn(Audio, "eqw-cards-combi->audio-tag");
            // The leading context has one move recorded on the turn and the following context has
            // two. Only the move count separates a lead from a follow here.
            object leading = RT.map(D("f-sub-game-summary"), Core("constantly", Read("{:main-suit :s}")), D("f-on-turn-moves"), Core("constantly", Read("{:moves [1]}")));
            object following = Core("assoc", leading, D("f-on-turn-moves"), Core("constantly", Read("{:moves [1 2]}")));
            Assert.Equal("吊主", eqw.invoke(Read("[{:suit :h :num :7}]"), Read("{:combi-type :single}"), leading, null));
            Assert.Equal("红桃", eqw.invoke(Read("[{:suit :h :num :k}]"), Read("{:combi-type :single}"), leading, null));
            Assert.Null(eqw.invoke(Read("[{:suit :h :num :k}]"), Read("{:combi-type :single}"), following, null));
            // The two throws differ only in their second card. The one mixing a spade with a heart
            // gets no tag.
            Assert.Equal("甩", eqw.invoke(Read("[{:suit :s :num :k} {:suit :j :num :b}]"), Read("{:combi-type :throw}"), leading, null));
            Assert.Null(eqw.invoke(Read("[{:suit :s :num :k} {:suit :h :num :k}]"), Read("{:combi-type :throw}"), leading, null));
        }

        [Fact]
        public void PlayFxThrowsABombThroughThePlayTimeline()
        {
            // Both namespaces are required before any lookup. move-timeline is looked up in a
            // namespace under game-perform.
            const string Fx = "nornerio.integrated-client.design.game.game-perform.play-fx", Perform = "nornerio.integrated-client.design.game.game-perform";
            Require(Fx);
            Require(Perform);
            object users = Read("{1 \"u1\"}");
            // self-username "u1" matches the user that UserAt returns for pos 1, so the context
            // describes the viewer's own seat playing.
            object ctx = Core("merge", RT.var(Audio, "system-map").getRawRoot(), RT.map(D("showing-game-user-pos"), new UserAt(users),
                D("f-sub-game-type"), Core("constantly", K("gd")), D("self-username"), "u1",
                D("f-user-out-card-effect"), Core("constantly", Keyword.intern("game-action.action", "classic")),
                D("f-user-gender"), Core("constantly", Keyword.intern("user.avatar-gender", "male")), D("f-user-region-id"), Core("constantly", "0000")));
            // Four fives, one of each suit, typed as a bomb. The pair case below shows that
            // bomb-effect? keys on the move's :combi-type.
            object move = Read("{:act :play :pos 1 :cards [{:suit :s :num :5} {:suit :h :num :5} {:suit :c :num :5} {:suit :d :num :5}] :combi-type {:combi-type :bomb}}");
            object ev = RT.map(K("move"), move, K("state"), PersistentArrayMap.EMPTY);
            // stateLink is the event map tagged as a card-state hyperlink. The timeline is
            // expected to send it on after a delay.
            object stateLink = Core("assoc", ev, Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "card-state"));
            Assert.True(RT.booleanCast(Fn(Fx, "bomb-effect?").invoke(ctx, move)));
            Assert.False(RT.booleanCast(Fn(Fx, "bomb-effect?").invoke(ctx, Read("{:combi-type {:combi-type :pair}}"))));
            // For the card-bomb scene with a nil effect value, play-card-effect gives nil.
            Assert.Null(Fn(Fx, "play-card-effect").invoke(Keyword.intern("game-action.scene", "card-bomb"), null, ctx, stateLink));
            object timeline = Fn("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").invoke(ctx, ev, stateLink);
            // The whole timeline lasts 2400, while the state timer below fires at 2200, 200 before
            // the end.
            Assert.Equal(2400L, RT.get(timeline, K("duration")));
            object links = Core("vec", RT.get(RT.nth(RT.get(timeline, K("triggers")), 0), K("hyperlinks")));
            IFn type = Keyword.intern("hyperlink", "type");
            // Of returns the first hyperlink of the first trigger whose :hyperlink/type is
            // hyperlink.type/t, or nil when there is none.
            object Of(string t) { return Core("first", Core("filter", Core("comp", Core("partial", Fn("clojure.core", "="), Keyword.intern("hyperlink.type", t)), type), links)); }
            Assert.Equal("炸弹", RT.get(Of("audio"), K("voice")));
            // the plain state shows when the throw is over; meanwhile the cards land as a play-fx state with the bomb at the event
            Assert.True(Util.equiv(RT.map(type, Keyword.intern("hyperlink.type", "timer"), K("delay"), 2200L, K("hyperlink"), RT.vector(stateLink)), Of("timer")));
            object anim = Of("avatar-anim");
            Assert.Equal(1L, RT.get(anim, K("pos")));
            object fxState = Core("assoc", stateLink, K("play-fx"), true);
            // The animation's first event is a pair whose second item holds the links fired on
            // that event.
            object onEvent = RT.nth(RT.nth(RT.get(anim, Keyword.intern("avatar-anim", "events")), 0), 1);
            // Removing the play-fx state leaves exactly one link, the bomb pos-fx, whose
            // cards-count of 4 matches the four played cards.
            Assert.True(Util.equiv(Read("[{:hyperlink/type :hyperlink.type/pos-fx :fx-type :bomb :pos 1 :cards-count 4}]"), Core("vec", Core("remove", Core("partial", Fn("clojure.core", "="), fxState), onEvent))));
            Assert.True(RT.booleanCast(Core("some", Core("partial", Fn("clojure.core", "="), fxState), onEvent)));
            // The animation fires the same links when it is invalid, so the bomb and the state
            // still land if the animation cannot play.
            Assert.True(Util.equiv(onEvent, RT.get(anim, Keyword.intern("avatar-anim", "on-invalid"))));
            // Apart from the bomb, the trigger holds a card-track pos-fx for the playing seat.
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/pos-fx :fx-type :throw-card-track :pos 1}"), Of("pos-fx")));
        }

        /// <summary>showing-game-user-pos as the callers call it: (f :pos pos :user).</summary>
        class UserAt : AFn
        {
            readonly object users;
            public UserAt(object users) { this.users = users; }
            /// <summary>
            /// The one-argument call answers 0 for any key.
            /// </summary>
            public override object invoke(object k) { return 0L; }
            /// <summary>
            /// Ignores k and field and returns the users entry for pos, or nil when that pos has no
            /// entry.
            /// </summary>
            public override object invoke(object k, object pos, object field) { return RT.get(users, pos); }
        }
    }
}
