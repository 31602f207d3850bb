using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class TopTests
    {
        const string Protocol = "nornerio.integrated-client.design.game-protocol";

        static object Gp(string method, params object[] args)
        {
            return Fn("norsavel.game-protocols.game", method).applyTo(RT.seq(args));
        }

        [Fact]
        public void GameProtocolAnswersNilForNoGameAndReadsMapGames()
        {
            Require(Protocol);
            // No game: every default answers nil.
            Assert.Null(Gp("-next-acts", (object)null));
            Assert.Null(Gp("-possible-moves", null, 0L));
            Assert.Null(Gp("-instantiate-moves", null, null, null));
            // A map game holds each answer under its method's key.
            object game = Read("{:next-acts [{:act :play :pos 1}] :possible-moves {1 [{:act :pass}]} :advance {{:act :pass} {:next-acts []}} :properties {:game-type :gd}}");
            Assert.True(Util.equiv(Read("[{:act :play :pos 1}]"), Gp("-next-acts", game)));
            Assert.True(Util.equiv(Read("[{:act :pass}]"), Gp("-possible-moves", game, 1L)));
            Assert.True(Util.equiv(Read("{:next-acts []}"), Gp("-advance", game, Read("{:act :pass}"))));
            Assert.Equal(K("gd"), Fn(Protocol, "game-type").invoke(game));
        }

        [Fact]
        public void GameProtocolReachesTheSubGameOfAMetaGame()
        {
            Require(Protocol);
            object meta = Read("{:properties {:game-type :meta} :sub-game {:properties {:game-type :meta} :sub-game {:properties {:game-type :gd} :rules {:level 2} :next-acts [:deal]}}}");
            Assert.Equal(K("gd"), ((IFn)RT.get(RT.var(Protocol, "system-map").deref(), Keyword.intern("design", "f-sub-game-type"))).invoke(meta));
            Assert.True(Util.equiv(Read("[:deal]"), ((IFn)RT.get(RT.var(Protocol, "system-map").deref(), Keyword.intern("design", "f-next-acts"))).invoke(meta)));
            Assert.True(Util.equiv(Read("[:gd {:level 2}]"), Fn(Protocol, "game-rule").invoke(meta)));
        }
    }
}
