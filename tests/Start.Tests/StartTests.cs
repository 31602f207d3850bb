using System.IO;
using Xunit;

namespace Start.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Boots the chain as the start program does: from scene Main through App.Init() into
        /// CljSystem.InitSystem(), where requiring nornerio.integrated-client stops with its failure named.
        /// </summary>
        [Fact]
        public void BootChainReachesInitSystemOrNamesTheMissingClojurePiece()
        {
            var log = new StringWriter();
            var result = Host.Run(600, 30, log);
            Assert.Contains(result.Reached, step => step.StartsWith("AppController instantiated"));
            Assert.Contains(result.Reached, step => step.StartsWith("App.Init(): submodules and topic apps created, CljSystem.InitSystem() called"));
            Assert.NotNull(result.Failure);
            Assert.Matches(@"\(require 'nornerio.integrated-client\) failed: \S", result.Failure);
        }
    }
}
