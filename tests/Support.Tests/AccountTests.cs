using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Common;
using Components;
using Components.DataCenter;
using Components.Login;
using Components.PhoneNumber;
using Components.Register;
using Components.ResetPassword;
using Components.Topic;
using Components.UI;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.Protocol.API.Auth;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The account flows: the login form Home's LoginCtrler shows and the login it starts (up to the auth request,
    /// which a test holds in flight: the auth host is never asked), the saved logins, the register and reset-password
    /// forms' rules and requests, and the third-party sign-up up to the sign-in stand-in.
    /// </summary>
    [Collection("Unity engine")]
    public class AccountTests
    {
        static AccountTests()
        {
            AppCoreTests.RegisterGameConfig();
            // The product's delivery config lists the login types the form offers.
            var delivery = GameConfig.Instance().App.AppDeliveryConfig;
            delivery.ValidLoginTypes ??= new[] { LoginType.Official, LoginType.Phone, LoginType.WeChat };
            // The data center reads the config when it is made; a test run may have made it before the config was there.
            typeof(GlobalDataCenter).GetField("<gameConfig>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!
                .SetValue(App.database, GameConfig.Instance());
            // The global popups the flows open: the wait overlay, the message box and the confirmation box.
            var config = ScriptableObject.CreateInstance<PopupConfig>();
            config.PopupPrefabList = new[] { Prefab<Waiting>("Waiting"), Prefab<MessageBox>("MessageBoxMobile"), Prefab<ConfirmationBox>("ConfirmationBoxMobile") };
            Resources.Register("GlobalPopup", config);
            PopupConfig.ClearInstance();
        }

        /// <summary>A prefab whose serialized component and object fields hold children of it.</summary>
        static GameObject Prefab<T>(string name) where T : Component
        {
            var go = Built<T>(name).gameObject;
            Resources.Register("AccountTests/" + name, go);
            return go;
        }

        /// <summary>An inactive object with the component, its fields wired (it wakes when first shown).</summary>
        static T Built<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return Wire(go.AddComponent<T>(), go.transform);
        }

        static bool Own(Type t) => t.Assembly.GetName().Name.StartsWith("066");

        /// <summary>Fills the null serialized fields: objects and components become children of root, the own
        /// serializable classes and components are filled in turn.</summary>
        static T Wire<T>(T owner, Transform root, int depth = 0)
        {
            for (var type = owner.GetType(); type != null && Own(type); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var t = f.FieldType;
                    if (t.IsClass && t.IsSerializable && Own(t) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(UnityEngine.Object).IsAssignableFrom(t)
                        && t.GetConstructor(Type.EmptyTypes) != null && depth < 2)
                        f.SetValue(owner, Wire(f.GetValue(owner) ?? Activator.CreateInstance(t), root, depth + 1));
                    if (f.GetValue(owner) is { } v && (v is not UnityEngine.Object || (UnityEngine.Object)v != null)
                        || t != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)) continue;
                    var child = new GameObject(f.Name);
                    child.transform.SetParent(root, false);
                    child.AddComponent(typeof(RectTransform));
                    if (t == typeof(GameObject)) { f.SetValue(owner, child); continue; }
                    var c = child.AddComponent(t);
                    if (c is Button) child.AddComponent<Text>();
                    if (c is InputField input) input.image = child.AddComponent<Image>();
                    if (Own(t) && depth < 2) Wire(c, child.transform, depth + 1);
                    f.SetValue(owner, c);
                }
            return owner;
        }

        static readonly FieldInfo Authing = typeof(DataBaseUpdater).GetField("_authingTask", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>The auth request of this user as the app has it in flight: a login of the user joins it, nothing is sent.</summary>
        static TaskCompletionSource<string> InFlight(string user)
        {
            var request = new TaskCompletionSource<string>();
            Authing.SetValue(App.dataUpdater, (user, request.Task, new CancellationTokenSource()));
            return request;
        }

        static string Md5(string password) => TLoginInfo.CalPasswordMD5(password);

        /// <summary>Runs frames (the app's awaits resume on the frame loop) until the condition holds.</summary>
        static bool Until(Func<bool> done)
        {
            for (var i = 0; i < 300 && !done(); i++) { UnityEngine.Engine.Step(); Thread.Sleep(10); }
            return done();
        }

        static T[] Live<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();

        /// <summary>Home's login and reset controllers as HomeSceneController makes them, with the view models they push.</summary>
        sealed class Home : IDisposable
        {
            public readonly List<object> Models = new();
            public readonly LoginCtrler Login;
            public readonly ResetPasswrodCtrler Reset;
            readonly IDisposable _sub;
            public Home()
            {
                foreach (var box in Live<ConfirmationBox>()) UnityEngine.Object.DestroyImmediate(box.gameObject);
                var views = new PubSub();
                var parent = new QueuedModelingViewController(views);
                parent.ViewLoadFinish();
                _sub = views.Subscribe<object>(m => { lock (Models) Models.Add(m); });
                Reset = new ResetPasswrodCtrler { parent = parent };
                Login = new LoginCtrler { parent = parent, resetPasswrodCtrler = Reset };
                Reset.loginCtrler = Login;
            }
            public T Last<T>() { lock (Models) return Models.OfType<T>().Last(); }
            public void Dispose()
            {
                _sub.Dispose();
                App.database.SetLoginInfo(default);
                Authing.SetValue(App.dataUpdater, default((string, Task<string>, CancellationTokenSource)));
                Waiting.ClearInstance();
            }
        }

        /// <summary>Keeps the archive file the login writes as it was.</summary>
        static void WithArchive(Action body)
        {
            var file = Path.Combine(Application.persistentDataPath, "GameArchive.dat");
            var kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            var set = App.gameArchive.LoginInfoSet;
            var (name, infos) = (set.userName, new Dictionary<string, UserLoginInfoSet.UserLoginInfo>(set.userLoginInfos));
            try { body(); }
            finally
            {
                set.userName = name; set.userLoginInfos.Clear();
                foreach (var kv in infos) set.userLoginInfos[kv.Key] = kv.Value;
                if (kept != null) File.WriteAllBytes(file, kept); else File.Delete(file);
            }
        }

        static UserLoginInfoSet.UserLoginInfo Saved(string password, double days) => new()
            { savePwd = true, pwdLen = password.Length, pwdMD5 = Md5(password), expiryDate = DateTime.Now.AddDays(days), saveStage = UserLoginInfoSet.UserLoginInfo.SaveStage.day3 };

        [Fact]
        public void TheSavedLoginIsOfferedAndLogsInWithItsStoredPasswordWhichARefusalDrops() => WithArchive(() =>
        {
            using var home = new Home();
            var set = App.gameArchive.LoginInfoSet;
            set.userName = "ann";
            set.userLoginInfos["ann"] = Saved("abc123", 2);
            set.userLoginInfos["old"] = Saved("zzz999", -1);

            // An unexpired record fills the form with a placeholder of the password's length; an expired one does not.
            home.Login.ShowLogin();
            var form = home.Last<LoginView.Model>();
            Assert.Equal(("ann", "******", true, true), (form.userName, form.password, form.isRemberPassword, form.playAutoFillEffect));
            form.onEditUserName("old");
            Assert.Equal(("old", ""), (home.Last<LoginView.Model>().userName, home.Last<LoginView.Model>().password));
            Assert.Null(home.Login.GetLoginInfo("old"));

            // Home's start logs the saved user in by itself, with the stored MD5, up to the auth request.
            var refusals = new List<AuthFailureTopic>();
            using var sub = App.Topics.Subscribe<AuthFailureTopic>(refusals.Add);
            var request = InFlight("ann");
            home.Login.HandleUserLogin();
            Assert.Contains(Live<Waiting>(), w => w.TextMessage.text == "正在登录……");
            Assert.Empty(refusals);

            // The auth host refuses the password: the saved password (this MD5) is dropped and the form comes back.
            request.SetException(new AuthFailedException(ErrorReason.Unknown, 401, "密码错误"));
            Assert.True(Until(() => refusals.Count == 1));
            Assert.Equal((null, 0, true), (set.userLoginInfos["ann"].pwdMD5, set.userLoginInfos["ann"].pwdLen, set.userLoginInfos["ann"].savePwd));
            Assert.Null(home.Login.GetLoginInfo("ann"));
            Assert.True(Until(() => !Live<Waiting>().Any()));
            UnityEngine.Object.DestroyImmediate(Assert.Single(Live<ConfirmationBox>(), b => b.TextMessage.text.Contains("401")).gameObject);
        });

        [Fact]
        public void TheLoginFormSendsATypedPasswordAndAsksForAMissingOne() => WithArchive(() =>
        {
            using var home = new Home();
            var set = App.gameArchive.LoginInfoSet;
            set.userLoginInfos["cal"] = Saved("abc123", 2);
            home.Login.ShowLogin("cal");
            var form = home.Last<LoginView.Model>();

            // No password: nothing is sent and the user is asked for one.
            form.onEditPassword();
            form.onLogin("cal", "", "");
            Assert.Contains(Live<MessageBox>(), b => b.TextMessage.text == "请输入登录密码");
            Assert.Empty(Live<Waiting>());

            // A typed password (not the saved one) goes out as its own MD5: a refusal keeps the saved record.
            var request = InFlight("cal");
            form.onLogin("Cal", "New456", Md5("abc123"));
            Assert.Single(Live<Waiting>());
            request.SetException(new AuthFailedException(ErrorReason.Unknown, 401, "密码错误"));
            Assert.True(Until(() => Live<ConfirmationBox>().Any()));
            Assert.Equal(Md5("abc123"), set.userLoginInfos["cal"].pwdMD5);
            foreach (var b in Live<ConfirmationBox>()) UnityEngine.Object.DestroyImmediate(b.gameObject);
        });

        static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.GetValue(owner);

        [Fact]
        public void TheLoginFormChecksTheAgreementAndBothFieldsBeforeItLogsIn()
        {
            var view = Built<LoginView>("login");
            var sent = new List<(string, string, string)>();
            view.UpdateModel(new LoginView.Model { isShow = true, isPC = true, onRemberPassword = (_, _, _) => { }, userName = "", password = "", onLogin = (u, p, m) => sent.Add((u, p, m)),
                onResetPassword = _ => { }, onClose = () => { }, onEditUserName = _ => { }, onEditPassword = () => { }, onRegister = () => { },
                showAgreePrivacyForLogin = true, onClickPrivacy = () => { }, onClickUserAgreement = () => { } });
            var (user, password) = ((TInputItem)Field(view, "InputUserName"), (TInputItem)Field(view, "InputPassword"));
            var result = (Text)Field(view, "TextResult");

            // The agreement first, then the user name (trimmed), then the password.
            view.OnLoginClicked();
            Assert.Contains(Live<MessageBox>(), b => b.TextMessage.text == "请先勾选同意用户协议和隐私政策");
            ((Toggle)Field(Field(view, "loginAgreement"), "toggle")).isOn = true;
            user.Text = "   ";
            view.OnLoginClicked();
            Assert.Equal(GameMsgBase.csRegEmptyUser, result.text);
            user.Text = " Ann ";
            view.OnLoginClicked();
            Assert.Equal(GameMsgBase.csRegEmptyPassword, result.text);
            Assert.Empty(sent);
            password.Text = "abc123";
            view.OnLoginClicked();
            Assert.Equal(("Ann", "abc123", ""), Assert.Single(sent));
            UnityEngine.Object.DestroyImmediate(view.gameObject);
        }

        [Fact]
        public void ThePasswordRuleAndTheRegisterRequestBuilt()
        {
            // 6 to 12 letters and digits, with at least one of each.
            string Rule(string p) => RegisterInfoVerify.IsPasswordValid(p, out var e) ? "ok" : e;
            Assert.Equal(new[] { GameMsgBase.csRegEmptyPassword, "ok", "ok", "ok" }, new[] { "", "abc123", "ABC123", "abcdefghijk1" }.Select(Rule));
            Assert.All(new[] { "abc12", "abcdefghijkl1", "abcdef", "123456", "abc_12" }, p => Assert.Equal(GameMsgBase.csRegInvalidPassword, Rule(p)));
            var said = new List<(DoStatus, string)>();
            RegisterInfoVerify.Instance.VerifyUserName("   ", (s, m) => said.Add((s, m)));
            RegisterInfoVerify.Instance.VerifyPassword("abc", (s, m) => said.Add((s, m)));
            Assert.Equal(new[] { (DoStatus.Fail, GameMsgBase.csRegEmptyUser), (DoStatus.Fail, GameMsgBase.csRegInvalidPassword) }, said);

            // The password and its confirmation must match; a mismatch says so only once both are typed.
            var item = Wire(new TPasswordItem(), new GameObject("password").transform);
            item.Init(null);
            item.OnConfirmSubmitEvent("abc124");
            Assert.Equal((false, ""), (item.IsValid, item.TextHint.Hint.text));
            item.InputFieldItem.text = "abc123";
            item.OnConfirmSubmitEvent("abc124");
            Assert.Equal((false, GameMsgBase.csRegNotMatchPasswords), (item.IsValid, item.TextHint.Hint.text));
            item.OnConfirmSubmitEvent(" abc123 ");
            Assert.True(item.IsValid);

            // The register request as RegisterComm posts it (to a local listener that hangs up: no answer).
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var sent = Task.Run(() => Receive(listener));
            var comm = new GameObject("register").AddComponent<RegisterComm>();
            (comm.GameSign, comm.UDID, comm.RegisterUrl) = ("3DPDK", "dev-1", $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/acc");
            TRegisterResult result = null;
            var data = new TRegisterData(); data.Clear();
            (data.UserName, data.Password, data.RealName, data.Identifer, data.Token) = ("newbie", "Abc123", "Ann", "110", "tk");
            comm.Register(data, r => result = r);
            Until(() => result != null);
            listener.Stop();
            UnityEngine.Object.DestroyImmediate(comm.gameObject);

            var request = sent.Result;
            Assert.StartsWith("POST /acc?token=tk ", request);
            var body = LitJson.JsonMapper.ToObject(request.Substring(request.IndexOf("\r\n\r\n") + 4));
            Assert.Equal("user-register-activate", (string)body["method"]);
            var args = body["params"];
            Assert.Equal(new[] { "newbie", Md5("abc123").ToUpper(), "Ann", "110" }, Enumerable.Range(0, 4).Select(i => (string)args[i]));
            var extend = LitJson.JsonMapper.ToObject((string)args[4]);
            Assert.Equal(("3DPDK", "dev-1"), ((string)extend["gameSign"], (string)extend["udid"]));
            Assert.False(result.isSucc);
            Assert.Equal(("newbie", "Abc123"), (result.userName, result.password));
        }

        /// <summary>Reads one HTTP request (head and body) and hangs up without answering.</summary>
        static string Receive(TcpListener listener)
        {
            using var client = listener.AcceptTcpClient();
            var (stream, text, buffer) = (client.GetStream(), "", new byte[65536]);
            for (int n; !Whole(text) && (n = stream.Read(buffer, 0, buffer.Length)) > 0;) text += Encoding.UTF8.GetString(buffer, 0, n);
            return text;
            static bool Whole(string t) => t.IndexOf("\r\n\r\n") is var end and >= 0 && Encoding.UTF8.GetByteCount(t[(end + 4)..]) >=
                int.Parse(Regex.Match(t, @"Content-Length: *(\d+)", RegexOptions.IgnoreCase) is { Success: true } m ? m.Groups[1].Value : "0");
        }

        [Fact]
        public void TheResetPasswordFlowStepsBetweenItsFormsAndACancelledNewPasswordFails()
        {
            using var home = new Home();
            home.Reset.FindPassword("dan");
            var byPhone = home.Last<ResetPasswordByRegisterPhoneView.Model>();
            Assert.True(byPhone.IsShow && byPhone.OnSendSms != null);

            // Switching to the security phone closes the phone form and asks for the user named at the login form.
            byPhone.OnResetBySecurityPhoneNumber();
            Assert.False(home.Last<ResetPasswordByRegisterPhoneView.Model>().IsShow);
            var byName = home.Last<ResetPasswordInputUserName.Model>();
            Assert.Equal((true, "dan", false), (byName.isShow, byName.UserName, byName.isRefresh));
            byName.OnResetByMail();
            Assert.False(home.Last<ResetPasswordInputUserName.Model>().isShow);
            Assert.True(home.Last<ResetPasswordInputMail.Model>().isShow);

            // Going back shows the login form.
            home.Last<ResetPasswordInputMail.Model>().OnGoBack();
            Assert.False(home.Last<ResetPasswordInputMail.Model>().isShow);
            Assert.True(home.Last<LoginView.Model>().isShow);

            // The new-password form of a third-party reset: closing it fails the wait with the cancel type.
            Exception failed = null;
            using (home.Reset.SetNewPassword("dan", "tok", "重置登录密码").Subscribe(_ => { }, e => failed = e))
            {
                var set = home.Last<ResetPasswordNewPassword.Model>();
                Assert.Equal(("dan", "重置登录密码"), (set.UserName, set.Title));
                set.OnClose();
            }
            Assert.Equal(ResetPasswordException.Type.CancelSetNewPassword, Assert.IsType<ResetPasswordException>(failed).ExceptionType);
            Assert.False(home.Last<ResetPasswordNewPassword.Model>().isShow);

            // The new-password form: a mismatch, then an empty password, is refused before anything is sent.
            var view = Built<ResetPasswordNewPassword>("new password");
            string chosen = null;
            view.UpdateModel(new ResetPasswordNewPassword.Model { isShow = true, UserName = "dan", OnNext = p => chosen = p, OnClose = () => { } });
            var (typed, again) = ((InputField)Field(view, "inputNewPassword"), (InputField)Field(view, "inputConfirmPassword"));
            string Next(string a, string b) { (typed.text, again.text) = (a, b); ((FlagView)Field(view, "btnNext")).btn.onClick.Invoke(); return ((FlagView)Field(view, "txtErrorTip")).txtInfo.text; }
            Assert.Equal("密码不一致", Next("abc123", "abc124"));
            Assert.Equal("密码不能为空", Next("", ""));
            Assert.Null(chosen);
            Next("abc123", "abc123");
            Assert.Equal("abc123", chosen);
            // A failed reset pushes the form again with the server's error: the typed fields are cleared and the error stays.
            typed.text = "abc";
            view.UpdateModel(new ResetPasswordNewPassword.Model { isShow = true, ErrorTip = "验证码错误", UserName = "dan", OnNext = p => chosen = p, OnClose = () => { } });
            var tip = (FlagView)Field(view, "txtErrorTip");
            Assert.Equal(("", true), (typed.text, tip.goActive.activeSelf));
            UnityEngine.Object.DestroyImmediate(view.gameObject);

            // A server answer with a message is a failure; only a missing message is success.
            Assert.False(Components.Parsers.Json.JsonSmartParser.Parse<ResetPasswordByPhoneResult>(@"{""msg"":""验证码错误""}").isSucc);
            Assert.True(Components.Parsers.Json.JsonSmartParser.Parse<ResetPasswordByPhoneResult>("{}").isSucc);
        }

        [Fact]
        public void AThirdPartySignUpStopsAtTheSignInAndReturnsToTheLoginForm()
        {
            using var home = new Home();
            var sms = new List<PhoneNumberAndSmsVerifyCodeView.Model>();
            using var sub = App.viewModelPubsub.Subscribe<PhoneNumberAndSmsVerifyCodeView.Model>(sms.Add);
            home.Login.ShowLogin();
            var form = home.Last<LoginView.Model>();

            // The phone sign-up asks for the phone and the SMS code before any account request; cancelling returns.
            form.onRegisterWithPhone();
            Assert.False(home.Last<LoginView.Model>().isShow);
            Assert.True(Assert.Single(sms).IsShow);
            sms[0].OnCancel();
            Assert.True(Until(() => home.Last<LoginView.Model>().isShow));

            // WeChat on PC asks the OAuth service for its QR page; the service does not answer, so no account is
            // made: the failure is shown and its OK brings the login form back.
            form.onRegisterWithWechat();
            Assert.True(Until(() => Live<ConfirmationBox>().Any() && !Live<Waiting>().Any()));
            var box = Assert.Single(Live<ConfirmationBox>());
            Assert.Contains("room.example", box.TextMessage.text);
            var before = home.Models.Count;
            box.BtnOK.onClick.Invoke();
            Assert.True(Until(() => home.Models.Count > before && home.Last<LoginView.Model>().isShow));
            Assert.Null(App.database.CurrentUsername);
            foreach (var b in Live<ConfirmationBox>()) UnityEngine.Object.DestroyImmediate(b.gameObject);
        }
    }
}
