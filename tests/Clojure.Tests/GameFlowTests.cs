using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class GameFlowTests
    {
        [Theory]
        [InlineData("nornerio.card-game")]
        [InlineData("nornerio.integrated-client.design.game.game-flow")]
        [InlineData("nornerio.integrated-client.design.game.game-perform")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.move-timeline")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.eqw-moves")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.pos-fx")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.play-fx")]
        [InlineData("nornerio.integrated-client.design.game.game-audio")]
        [InlineData("nornerio.integrated-client.design.game.game-show")]
        [InlineData("nornerio.integrated-client.design.game.game-replay")]
        [InlineData("nornerio.integrated-client.game-perform")]
        [InlineData("nornerio.integrated-client.legacy-game")]
        [InlineData("nornerio.integrated-client.legacy-view")]
        [InlineData("nornerio.integrated-client.opener.report")]
        public void Loads(string ns)
        {
            Require(ns);
            Assert.NotNull(Namespace.find(Symbol.intern(ns)));
        }
    }
}
