using System.IO;
using Xunit;

namespace Start.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Boots the chain as the start program does: from scene Main through App.Init() and
        /// CljSystem.InitSystem(), which builds the Clojure system with nornerio.integrated-client/mk-system.
        /// </summary>
        [Fact]
        public void BootChainGetsThroughInitSystem()
        {
            var log = new StringWriter();
            var result = Host.Run(600, 30, log);
            Assert.Contains(result.Reached, step => step.StartsWith("AppController instantiated"));
            Assert.Contains(result.Reached, step => step.StartsWith("App.Init(): submodules and topic apps created, CljSystem.InitSystem() called"));
            Assert.Contains(result.Reached, step => step.StartsWith("CljSystem.InitSystem() done"));
            Assert.Null(result.Failure);
        }
    }
}
