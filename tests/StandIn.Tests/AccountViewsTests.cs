/*
 * Drives the account screens the way a user would, on the one app shared by the collection. Each
 * test finds live views with Object.Find*, acts through the UI's own events (field text plus
 * onEndEdit, button onClick), then polls app.Until until the UI shows the result. Private fields
 * are reached by reflection where a view exposes no handle. Because state carries over between
 * tests, each test starts from HomeLogin and uses fresh account names so registrations do not
 * collide.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Components;
using Components.Login;
using Components.Register;
using Components.ServerEvent;
using Components.Topic;
using GameBase;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace StandIn.Tests
{
    /// <summary>
    /// The account screens as a user works them, on the views the start builds: the register form's two pages and its
    /// result box, the confirmation box a refused login shows, the phone reset's close, the hyperlink text shown for its model
    /// only, the task list's and the recycle panel's close.
    /// </summary>
    [Collection("App over the stand-in")]
    public class AccountViewsTests
    {
        /// <summary>
        /// Injected by xUnit from the collection fixture, so the same app and server serve every
        /// test in this class.
        /// </summary>
        readonly AppOverStandIn app;

        public AccountViewsTests(AppOverStandIn app)
        {
            this.app = app;
        }

        /// <summary>
        /// Raises onEndEdit as a user leaving the field would. Setting text alone does not end the
        /// edit, so checks hooked to that event would not run.
        /// </summary>
        static void Type(InputField field, string text)
        {
            field.text = text;
            field.onEndEdit.Invoke(text);
        }

        [Fact]
        public void TheRegisterFormChecksThePasswordsMakesTheAccountOnItsSecondPageAndLogsItIn()
        {
            var login = app.HomeLogin();
            // An 8-hex-character suffix from a new Guid gives each run an account name that is not
            // registered yet.
            var name = "form" + Guid.NewGuid().ToString("N").Substring(0, 8);
            login.requireRegister();
            NewRegisterScenes form = null;
            // The assignment inside the lambda keeps the found form for later steps; the wait
            // holds until page 0 is showing and page 1 is off.
            Assert.True(app.Until(() => (form = Object.FindObjectOfType<NewRegisterScenes>()) != null && form.PageItems[0].activeInHierarchy && !form.PageItems[1].activeSelf));
            // Before any registration, the result box's login button is hidden.
            Assert.False(form.NotificationBox.BtnLogin.gameObject.activeInHierarchy);
            Type(form.CheckItemUser.InputFieldItem, name);
            Type(form.CheckItemPassword.InputFieldItem, "Abc123");
            // The confirmation differs from the password, so the hint shows the mismatch message;
            // typing a matching value next clears the block before Next.
            Type(form.CheckItemPassword.InputFieldConfirm, "Abc124");
            Assert.True(form.CheckItemPassword.TextHint.Hint.gameObject.activeInHierarchy);
            Assert.Equal(GameMsgBase.csRegNotMatchPasswords, form.CheckItemPassword.TextHint.Hint.text);
            Type(form.CheckItemPassword.InputFieldConfirm, "Abc123");
            form.BtnNext.onClick.Invoke();
            // The second page: the real name, the ID, the code read off the picture (here, off the stand-in's log), the agreement.
            Assert.True(app.Until(() => form.PageItems[1].activeInHierarchy && form.CheckItemVerifyCode_Page1.HasCode));
            // On the second page, BtnNext is hidden and BtnNext1 submits the form.
            Assert.False(form.BtnNext.gameObject.activeInHierarchy);
            Type(form.CheckItemRealName.InputFieldItem, "Ann");
            Type(form.CheckItemIdentifer.InputFieldItem, "11010519491231002X");
            // Takes the digits from the last "key ...: digits" match in the log, because earlier
            // tests may have logged older codes.
            Type(form.CheckItemVerifyCode_Page1.InputFieldItem, Regex.Matches(app.Log.ToString(), @"key \w+: (\d+)").Last().Groups[1].Value);
            form.ToggleAgreement.isOn = true;
            form.BtnNext1.onClick.Invoke();
            // If the login button never appears, the assert message shows the form's failure text.
            Assert.True(app.Until(() => form.NotificationBox.BtnLogin.gameObject.activeInHierarchy), form.NotificationBox.TextFailure.text);
            Assert.False(form.NotificationBox.BtnRetry.gameObject.activeInHierarchy);
            string user = null;
            // Subscribes before the click so the success topic is not missed; the discard-named
            // using ends the subscription when the method returns.
            using var _ = App.Topics.Subscribe<LoginSuccessTopic>(t => user = t.NewUsername);
            form.NotificationBox.BtnLogin.onClick.Invoke();
            Assert.True(app.Until(() => user != null, 1800));
            Assert.Equal(name, user);
        }

        [Fact]
        public void TheBoxOfARefusedLoginClosesOnOk()
        {
            var login = app.HomeLogin();
            var name = "box" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The account is created straight on the server with the MD5 of "abc123". The form
            // then submits "abc124", so the login is refused.
            app.Server.Store.Register(name, global::Server.Accounts.Md5("abc123"));
            LoginView.Model form = null;
            // Keeps the last LoginView.Model published; the test waits until that model carries
            // its onLogin callback.
            using var views = App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m);
            login.ShowLogin(name);
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin(name, "abc124", "");
            ConfirmationBox box = null;
            // Among all confirmation boxes, picks the one whose message is the refused-login text.
            Assert.True(app.Until(() => (box = Object.FindObjectsOfType<ConfirmationBox>().FirstOrDefault(b => b.TextMessage.text == "用户名或密码错误")) != null));
            box.BtnOK.onClick.Invoke();
            // !box uses Unity's overloaded bool, which becomes false once the object is destroyed,
            // so this waits for the box to be destroyed, not just hidden.
            Assert.True(app.Until(() => !box, 120));
        }

        [Fact]
        public void ThePhoneResetClosesOnItsFormsClose()
        {
            var login = app.HomeLogin();
            LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m);
            login.ShowLogin();
            Assert.True(app.Until(() => form?.onResetPassword != null));
            form.onResetPassword("");
            // Passing true includes inactive objects; Single also asserts exactly one reset view
            // exists.
            var reset = Object.FindObjectsOfType<Components.ResetPassword.ResetPasswordByRegisterPhoneView>(true).Single();
            Assert.True(app.Until(() => reset.gameObject.activeSelf, 120));
            // The close button is picked by its object name, "close".
            reset.GetComponentsInChildren<Button>().Single(b => b.name == "close").onClick.Invoke();
            Assert.True(app.Until(() => !reset.gameObject.activeSelf, 60));
        }

        [Fact]
        public void TheHyperlinkTextIsShownOnlyForItsModel()
        {
            app.HomeLogin();
            var view = Object.FindObjectsOfType<Components.Prop.TextHyperlinkView>(true).Single();
            // vText is private and read by reflection. It must start hidden, appear when a model
            // is published, and then hide again on its own within the longer wait.
            var text = (Components.UI.FlagView)typeof(Components.Prop.TextHyperlinkView).GetField("vText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.False(text.gameObject.activeInHierarchy);
            App.viewModelPubsub.Publish(new Components.Prop.TextHyperlinkView.Model("只有在房间内才可以聊天"));
            Assert.True(app.Until(() => text.gameObject.activeInHierarchy, 60));
            Assert.True(app.Until(() => !text.gameObject.activeInHierarchy, 600));
        }

        [Fact]
        public void TheTaskListClosesOnItsCloseButtonAndOpensAgain()
        {
            // The same hash is stored on the server and put into the login info, so authentication
            // matches.
            const string md5 = "0cc175b9c0f1b6a831c399e269772661";
            app.HomeLogin();
            // The topic published below reports a switch from this previous user to the new one.
            var before = App.database.CurrentUsername;
            app.Server.Store.Register("tasks-tom", md5);
            // The updater logs in first, then LoginSuccessTopic tells the task list to load the
            // new user's tasks; TaskCount above zero shows they arrived.
            var auth = App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwdMD5("tasks-tom", md5));
            Assert.True(app.Until(() => auth.IsCompleted));
            App.Topics.Publish(new LoginSuccessTopic(before, "tasks-tom"));
            var tasks = App.GlobalSceneCtrler.taskListCtrler;
            Assert.True(app.Until(() => tasks.TaskCount > 0));
            var window = Object.FindObjectsOfType<TaskListWindow>(true).Single();
            // ShowTaskProgressListWindow returns true when it shows the window; calling it again
            // after the close checks that the window can reopen.
            Assert.True(tasks.ShowTaskProgressListWindow());
            Assert.True(app.Until(() => window.gameObject.activeInHierarchy, 120));
            ((Components.UI.FlagView)typeof(TaskListWindow).GetField("_closeBtn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).btn.onClick.Invoke();
            Assert.True(app.Until(() => !window.gameObject.activeSelf, 120));
            Assert.True(tasks.ShowTaskProgressListWindow());
            Assert.True(app.Until(() => window.gameObject.activeSelf, 120));
        }

        [Fact]
        public void TheRecyclePanelClosesOnItsClose()
        {
            app.HomeLogin();
            var panel = Object.FindObjectsOfType<Components.Prop.View.PropRecyclePanel>(true).Single();
            // The model carries a prop with recycling enabled and an onClose that does nothing;
            // the panel shows when this model is published.
            App.viewModelPubsub.Publish(new Components.Prop.View.PropRecyclePanel.Model
                { prop = new Nornerio.CoreData.Prop.Property { propRecycle = new Nornerio.CoreData.Prop.PropertyRecycle { enable = true } }, onClose = () => { } });
            Assert.True(app.Until(() => panel.gameObject.activeSelf, 60));
            // Closing only deactivates the panel, which stays in the scene, so the wait checks
            // activeSelf.
            panel.vClose.btn.onClick.Invoke();
            Assert.True(app.Until(() => !panel.gameObject.activeSelf, 120));
        }
    }
}
