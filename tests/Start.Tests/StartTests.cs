using System;
using System.IO;
using Nornerio.ClojureTool;
using Xunit;

namespace Start.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Boots the chain as the start program does: from scene Main through App.Init() and
        /// CljSystem.InitSystem() (nornerio.integrated-client/mk-system) into the global scenes, where CljSystem.InitUI
        /// renders ui-root under the root canvas, and through the Transfer into scene Home (HomeSceneController, LoginCtrler), with no failure; then an event dispatched from
        /// C# reaches a ListenEvent handler through the work loop.
        /// </summary>
        [Fact]
        public void BootChainBuildsTheClojureSystemAndItRunsEventsFromCSharp()
        {
            var log = new StringWriter();
            var result = Host.Run(600, 30, log);
            Assert.Contains(result.Reached, step => step.StartsWith("App.Init(): submodules and topic apps created, CljSystem.InitSystem() called"));
            Assert.Contains(result.Reached, step => step.StartsWith("CljSystem.InitSystem() done"));
            Assert.Contains(result.Reached, step => step.StartsWith("scene GlobalDefault loaded"));
            Assert.Contains(result.Reached, step => step.StartsWith("ui-root rendered"));
            Assert.Contains(result.Reached, step => step.StartsWith("LoginCtrler made by HomeSceneController.Init()"));
            Assert.Null(result.Failure);

            object got = null;
            var id = Clj.Keyword("event-id", "start-test");
            using (Components.App.CljSystem.ListenEvent(id, (Action<object, object>)((context, e) => got = e)))
            {
                Components.App.CljSystem.Dispatch(Clj.Map(Clj.Keyword("event-id"), id, Clj.Keyword("n"), 1L));
                for (int i = 0; i < 100 && got == null; i++)
                {
                    UnityEngine.Engine.Step();
                    System.Threading.Thread.Sleep(10);
                }
            }
            Assert.Equal(1L, ClojureObjectConverter.Get(got, Clj.Keyword("n")));
        }
    }
}
