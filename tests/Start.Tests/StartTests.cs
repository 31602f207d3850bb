using System;
using System.IO;
using System.Reflection;
using Nornerio.ClojureTool;
using UnityEngine.EventSystems;
using Xunit;

namespace Start.Tests
{
    public class StartTests : IClassFixture<StartTests.Boot>
    {
        /// <summary>
        /// One boot for the class (the engine's state is static): the start program's run of 600 frames.
        /// </summary>
        public class Boot
        {
            public readonly Host.Result Result = Host.Run(600, 30, new StringWriter());
        }

        readonly Host.Result result;

        public StartTests(Boot boot) => result = boot.Result;

        /// <summary>
        /// Boots the chain as the start program does: from scene Main through App.Init() and
        /// CljSystem.InitSystem() (nornerio.integrated-client/mk-system) into the global scenes, where CljSystem.InitUI
        /// renders ui-root under the root canvas, and through the Transfer into scene Home (HomeSceneController, LoginCtrler), with no failure; then an event dispatched from
        /// C# reaches a ListenEvent handler through the work loop.
        /// </summary>
        [Fact]
        public void BootChainBuildsTheClojureSystemAndItRunsEventsFromCSharp()
        {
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
    
        /// <summary>
        /// Scene Home shows the login form (LoginCtrler publishes its model to the LoginView start/ builds) with no task list behind it, and a tap on
        /// login with empty fields shows the form's check message.
        /// </summary>
        [Fact]
        public void HomeShowsTheLoginFormAndAnEmptyLoginShowsItsCheckMessage()
        {
            var view = UnityEngine.Object.FindObjectOfType<Components.Login.LoginView>();
            Assert.True(view.isActiveAndEnabled);
            Assert.False(Assert.Single(UnityEngine.Object.FindObjectsOfType<Components.ServerEvent.TaskListWindow>(true)).gameObject.activeSelf);
            var inputs = view.GetComponentsInChildren<UnityEngine.UI.InputField>();
            Assert.Equal(2, inputs.Length);
            Assert.All(inputs, input => Assert.True(input.IsInteractable()));
            var button = (Components.UI.FlagView)typeof(Components.Login.LoginView).GetField("loginButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.True(button.btn.isActiveAndEnabled);

            ExecuteEvents.Execute(button.btn.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            var message = (UnityEngine.UI.Text)typeof(Components.Login.LoginView).GetField("TextResult", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.Equal("用户名不能为空。", message.text);
            Assert.True(message.isActiveAndEnabled);
        }
    }
}
