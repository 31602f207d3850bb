using System.IO;
using Xunit;

namespace Start.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Boots the chain as the start program does: from scene Main to CljSystem.InitSystem(), or to the
        /// first missing Clojure piece, named.
        /// </summary>
        [Fact(Skip = "the boot chain's 066 files are not all in the build yet (README, Start)")]
        public void BootChainReachesInitSystemOrNamesTheMissingClojurePiece()
        {
            var log = new StringWriter();
            var result = Host.Run(900, 30, log);
            Assert.Contains(result.Reached, step => step.StartsWith("App.Init()"));
            if (result.Failure != null)
                Assert.Matches(@"(nornerio|norsavel|clojure)[\w.\-]*", result.Failure);
        }
    }
}
