using System.Reflection;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class PokerRulesTests
    {
        /// <summary>A Game whose every method answers [method-name args...].</summary>
        public class EchoGame : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args)
            {
                return Core("into", RT.vector(method.Name), args);
            }
        }

        [Fact]
        public void GameProtocolFnsCallTheImplementationAndSetupGameDispatchesOnGameType()
        {
            Require("norsavel.game-protocols.game");
            object game = DispatchProxy.Create<norsavel.game_protocols.game.Game, EchoGame>();
            Assert.True(Util.equiv(RT.vector("_advance", K("pass")), Fn("norsavel.game-protocols.game", "-advance").invoke(game, K("pass"))));
            Assert.True(Util.equiv(RT.vector("_winner"), Fn("norsavel.game-protocols.game", "-winner").invoke(game)));
            Assert.True(Util.equiv(RT.vector("_combi_types", 1L, 2L), Fn("norsavel.game-protocols.game", "-combi-types").invoke(game, 1L, 2L)));
            Assert.True(Util.equiv(RT.vector("_hide_should_not_know", 0L, K("hand"), 3L), Fn("norsavel.game-protocols.game", "-hide-should-not-know").invoke(game, 0L, K("hand"), 3L)));
            Assert.Throws<System.ArgumentException>(() => Fn("norsavel.game-protocols.game", "-winner").invoke("not a game"));

            MultiFn setup = (MultiFn)Fn("norsavel.game-protocols.game", "setup-game");
            setup.addMethod(K("echo-test"), Fn("clojure.core", "identity"));
            object props = Read("{:game-type :echo-test :seats 4}");
            Assert.Same(props, setup.invoke(props));
        }
    }
}
