using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Components;
using Components.HomeScene;
using Components.Login;
using Components.Register;
using Components.Topic;
using GameBase;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// The login job over the stand-in, driven as Home's login and register forms drive it: the register form's calls
    /// make an account, its auto-login reaches LoginSuccessTopic with the user's data read; a wrong password on the
    /// login form is refused with the auth service's answer.
    /// </summary>
    [Collection("App over the stand-in")]
    public class LoginTests
    {
        readonly AppOverStandIn app;

        public LoginTests(AppOverStandIn app)
        {
            this.app = app;
            Popups();
        }

        LoginCtrler Login()
        {
            HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            return Home().loginCtrler;
        }

        [Fact]
        public void AnAccountMadeOnTheRegisterFormLogsInAndItsDataAreRead()
        {
            var login = Login();
            var name = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8);

            // The form's parts as LoginCtrler.requireRegister sets them up: the picture code, the checks of the name
            // and of the code the user reads off the picture (here, off the stand-in's log), then the register call.
            var comm = new GameObject("RegisterComm").AddComponent<RegisterComm>();
            (comm.GameSign, comm.UDID, comm.RegisterUrl, comm.FetchCodeUrl) = ("3DPDK", "udid", "http://api.accounts.example/acc/json/invoke", "http://api.accounts.example/vcode/fetch-yzm");
            TCodeData code = null;
            comm.RefreshVerifyCode(d => code = d);
            Assert.True(app.Until(() => code != null));
            Assert.True(code.valid, code.message);
            code.code = Regex.Match(app.Log.ToString(), $"key {code.key}: (\\d+)").Groups[1].Value;
            var checks = new List<(DoStatus, string)>();
            RegisterInfoVerify.Instance.VerifyUserName(name, (status, message) => checks.Add((status, message)));
            RegisterInfoVerify.Instance.VerifyCode(code, (status, message) => checks.Add((status, message)));
            Assert.True(app.Until(() => checks.Count(c => c.Item1 != DoStatus.Doing) == 2));
            Assert.All(checks.Where(c => c.Item1 != DoStatus.Doing), c => Assert.Equal((DoStatus.Done, ""), c));
            TRegisterResult result = null;
            var data = new TRegisterData();
            data.Clear();
            (data.UserName, data.Password, data.RealName, data.Identifer, data.Token) = (name, "Abc123", "Ann", "11010519491231002X", code.token);
            comm.Register(data, r => result = r);
            Assert.True(app.Until(() => result != null));
            Assert.True(result.isSucc, result.message);

            // The form's success box, auto-login chosen: the login, the basic data, LoginSuccessTopic and the user's name.
            var success = new List<LoginSuccessTopic>();
            using var sub = App.Topics.Subscribe<LoginSuccessTopic>(success.Add);
            var form = new GameObject("NewRegisterScenes");
            form.SetActive(false);
            login.didRegisterComplete(form.AddComponent<NewRegisterScenes>(), TRegAction.raAutoLogin, result);
            Assert.True(app.Until(() => success.Count > 0, 1800));
            Assert.Equal(name, success[0].NewUsername);
            Assert.Equal(name, App.database.UserData.UserInfo.userName);
        }

        [Fact]
        public void AWrongPasswordOnTheLoginFormIsRefused()
        {
            var login = Login();
            var name = "pw" + Guid.NewGuid().ToString("N").Substring(0, 8);
            app.Server.Store.Register(name, global::Server.Accounts.Md5("abc123"));
            LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m);
            login.ShowLogin(name);
            Assert.True(app.Until(() => form?.onLogin != null));

            var refusals = new List<AuthFailureTopic>();
            using var sub = App.Topics.Subscribe<AuthFailureTopic>(refusals.Add);
            form.onLogin(name, "abc124", "");
            Assert.True(app.Until(() => refusals.Count == 1));
            var box = Assert.Single(UnityEngine.Object.FindObjectsOfType<ConfirmationBox>(true), b => b.TextMessage.text == "用户名或密码错误");
            UnityEngine.Object.DestroyImmediate(box.gameObject);
        }

        /// <summary>The global popups the login shows (its wait overlay, its message boxes), where the run has none.</summary>
        static void Popups()
        {
            if (PopupConfig.Instance != null) return;
            var config = ScriptableObject.CreateInstance<PopupConfig>();
            config.PopupPrefabList = new[] { Prefab<Waiting>(PopupConfig.WaitingPrefab), Prefab<ConfirmationBox>(PopupConfig.ConfirmationBoxPrefab), Prefab<MessageBox>(PopupConfig.MessageBoxPrefab) };
            Resources.Register("GlobalPopup", config);
            PopupConfig.ClearInstance();
        }

        /// <summary>An inactive prefab whose null component and object fields hold children of it.</summary>
        static GameObject Prefab<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            var owner = go.AddComponent<T>();
            foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(owner) is UnityEngine.Object o && o != null || f.FieldType != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract)) continue;
                var child = new GameObject(f.Name);
                child.transform.SetParent(go.transform, false);
                child.AddComponent<RectTransform>();
                if (f.FieldType == typeof(GameObject)) f.SetValue(owner, child);
                else f.SetValue(owner, child.AddComponent(f.FieldType));
                if (f.FieldType == typeof(Button)) child.AddComponent<Text>();
            }
            return go;
        }
    }
}
