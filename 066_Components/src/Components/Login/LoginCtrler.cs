/*
 * Drives account login: it chooses between auto-login with stored credentials, the login view and
 * silent third-party login, based on the configured login types, then authenticates through
 * App.dataUpdater and publishes AuthSuccessTopic or AuthFailureTopic. Login paths converge on
 * LoginEntrance, which runs the retrying Auth and, on success, closes the view and persists
 * credentials. The view's callbacks for login, remember password, register, reset password and
 * close feed back into these same methods, and the registration and third-party binding flows end
 * by calling LoginEntrance with a fresh password. On PC, remembered passwords live as MD5 entries
 * with an expiry in App.gameArchive.LoginInfoSet, and the static curLoginInfo carries the name,
 * typed password and save/auto-fill flags from the view to UpdateLoginInfo once authentication
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Components.Browser;
using Components.DataCenter;
using Components.Enter;
using Components.ExceptionTrack;
using Components.NetworkDiagnosis;
using Components.Topic;
using Common;
using Components.Register;
using Components.ResetPassword;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.API.OAuth;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using ActionTopic = Components.Topic.ActionTopic;
using com.prideria.zalnora;

namespace Components.Login
{
    public class LoginCtrler : SubCtrler
    {
        private const string TAG = "#LoginCtrler#";
        /// <summary>
        /// Set from outside this class; the reset-password entry and the third-party registration
        /// flow both call into it, so it must be assigned before those paths run.
        /// </summary>
        public ResetPasswrodCtrler resetPasswrodCtrler;

        /// <summary>
        /// Step labels sent through Report while a third-party account is queried, created and
        /// given a password.
        /// </summary>
        private enum ReportStep
        {
            QueryBind,
            CreateAccount,
            SetPassword,
        }

        /// <summary>
        /// State carried from the login view to UpdateLoginInfo; password is only filled on PC when
        /// the user typed one rather than using the auto-filled mask.
        /// </summary>
        private struct SimpleLoginInfo
        {
            public bool isSavePwd;
            public string userName;
            public string password;
            public bool isAutoFillPassword;
        }

        /// <summary>
        /// Static, so it is shared by every instance and survives closing and reopening the view;
        /// the initializer reads App.gameArchive when the type is first initialized, so the archive
        /// must exist by then.
        /// </summary>
        private static SimpleLoginInfo curLoginInfo = new SimpleLoginInfo()
        {
            isSavePwd = false,
            userName = localLoginInfoSet.userName
        };

        /// <summary>
        /// Used to build a masked placeholder of the stored password length, so the real password
        /// is never placed in the view.
        /// </summary>
        private const char fillPasswordChar = '*';
        /// <summary>
        /// True while the login view is shown; ActiveLoginView checks it so error dialogs do not
        /// push the view a second time.
        /// </summary>
        private bool isViewActiving;
        private static UserLoginInfoSet localLoginInfoSet
        {
            get { return App.gameArchive.LoginInfoSet; }
        }

        /// <summary>
        /// On PC a non-empty stored LoginInfoSet.userName takes precedence over the argument and
        /// the view is pre-filled from saved records; elsewhere the raw argument, possibly null, is
        /// passed on, not the LastLoginInfo fallback.
        /// </summary>
        public void ShowLogin(string username = null)
        {
            string userName = username ?? App.gameArchive.LastLoginInfo.userName;
            string showName = userName;
            if (FeatureConfig.IsPC)
            {
                if (!string.IsNullOrEmpty(App.gameArchive.LoginInfoSet.userName))
                {
                    showName = App.gameArchive.LoginInfoSet.userName;
                }
                RefreshLoginViewWithUserLoginInfo(showName);
            }
            else
            {
                ShowLoginView(username);
            }
        }

        /// <summary>
        /// Startup decision tree: with official login enabled it reuses a valid online user, then a
        /// saved unexpired PC password, then shows the view; without it, it reuses the database
        /// user or, with exactly one login type configured, logs in silently through that third
        /// party.
        /// </summary>
        public void HandleUserLogin()
        {
            var validLoginTypes = GameConfig.Instance().App.AppDeliveryConfig.ValidLoginTypes;
            if (validLoginTypes.Contains(LoginType.Official))
            {
                if (App.gameArchive.hasValidOnlineUser())
                {
                    LoginEntrance(App.gameArchive.LastLoginInfo);
                }
                else if (FeatureConfig.IsPC)
                {
                    string username = App.gameArchive.LoginInfoSet.userName;
                    var loginInfo = GetLoginInfo(username);
                    if (loginInfo.HasValue)
                    {
                        LoginEntrance(loginInfo.Value);
                        // The analytics event records whether the saved password allowed skipping
                        // the view.
                        GA.Report(GADesigns.PCLoginAutoLogin, true.ToString());
                    }
                    else
                    {
                        ShowLogin();
                        GA.Report(GADesigns.PCLoginAutoLogin, false.ToString());
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(App.gameArchive.LastLoginInfo.userName))
                    {
                        ShowLogin(App.gameArchive.LastLoginInfo.userName);
                    }
                    else
                    {
                        ShowLogin();
                    }
                }
            }
            else
            {
                var loginInfo = App.database.LoginUser;
                if (!IsLoginInfoEmpty(loginInfo))
                {
                    LoginEntrance(loginInfo);
                }
                else
                {
                    // 安装第三方登录，本地没有登录信息，直接静默登录
                    if (validLoginTypes.Length == 1)
                    {
                        SilentLoginWithThird(LoginTypeToThirdOauthType(validLoginTypes[0]));
                    }
                    else
                    {
                        ShowLogin();
                    }
                }
            }
        }

        /// <summary>
        /// Only two login types have a third-party equivalent; any other value throws, so callers
        /// must only pass non-official types from the configured list.
        /// </summary>
        private ThirdOauthType LoginTypeToThirdOauthType(LoginType loginType)
        {
            switch (loginType)
            {
                case LoginType.WeChat:
                    return ThirdOauthType.WeChat;
                case LoginType.Phone:
                    return ThirdOauthType.PhoneNumber;
                default:
                    throw new ArgumentOutOfRangeException(nameof(loginType), loginType, null);
            }
        }

        /// <summary>
        /// Async void, so callers cannot await it; results are only visible through the published
        /// topics. A user is treated as new when the name differs from the database's current
        /// LoginUser, and only then is the waiting overlay shown during authentication.
        /// </summary>
        public async void LoginEntrance(TLoginInfo loginInfo)
        {
            var oldUser = App.database.LoginUser.userName;
            var newUser = loginInfo.userName;
            var isNewUser = oldUser != newUser;

            var isAuthSuccess = await Auth(loginInfo, isUserFirstLogin: isNewUser);

            // 认证成功与否的回调
            if (isAuthSuccess)
            {
                App.Topics.Publish(new Topic.AuthSuccessTopic(oldUser, newUser));
            }
            else
            {
                App.Topics.Publish(new Topic.AuthFailureTopic());
            }
        }

        #region auth

        /// <summary>
        /// Retries by recursion: alreadyTryTimes starts at 0 and each failure calls again with one
        /// more, so if MaxRetryTimes returns 2 the attempts run with 0, 1 and 2, three in total,
        /// before the error is shown. Only the first attempt is reported as an auto-login source,
        /// later ones as login.
        /// </summary>
        private async Task<bool> Auth(
            TLoginInfo loginInfo,
            int alreadyTryTimes = 0,
            bool isUserFirstLogin = true)
        {
            TextLog.writeLine(TLogType.ltLogForce, TAG + "LoginEntrance, user: " + loginInfo.userName);

            string msg = null;
            try
            {
                if (isUserFirstLogin)
                {
                    // The overlay is cleared on both the success and the failure branch, so every
                    // attempt balances its own CreateInstance.
                    Waiting.CreateInstance("正在登录……");
                }
                await App.dataUpdater.AuthUserAsync(loginInfo);
                if (isUserFirstLogin)
                {
                    Waiting.ClearInstance();
                }
                // Runs before returning true, so the view is closed and credentials are saved
                // before LoginEntrance publishes AuthSuccessTopic.
                OnAuthSuccess();

                return true;
            }
            catch (Exception e)
            {
                if (isUserFirstLogin)
                {
                    Waiting.ClearInstance();
                }
                // Wrapped exceptions are unwrapped once so retry limits and messages are judged on
                // the underlying cause.
                Exception exp = e.InnerException != null ? e.InnerException : e;
                var source = alreadyTryTimes == 0
                    ? ActionTopic.ExceptionTopic.Source.AutoLogin
                    : ActionTopic.ExceptionTopic.Source.Login;
                // Published for every failed attempt, including ones that will be retried.
                App.Topics.Publish(new ActionTopic.ExceptionTopic(source, exp));
                if (alreadyTryTimes < ExceptionFormatter.MaxRetryTimes(exp))
                {
                    return await Auth(loginInfo, alreadyTryTimes + 1, isUserFirstLogin);
                }

                // 登录报错且满足检查条件后，查询服务状态数据决定下一步！
                if (ServerStatusUpdater.LoginExceptionMatchCheckCondition(exp))
                {
                    var data = await ServerStatusUpdater.GetServerStatusData();
                    if (ServerStatusUpdater.HandleServerStatus(data))  // 有则维护提示或弹出强制更新，无则进行后续逻辑。
                        return false;
                }

                msg = ExceptionFormatter.ToUserFriendlyString(exp, false);
                // Only this failure reason clears the stored password, so the next PC start no
                // longer auto-logs in with the same MD5.
                if (exp is Nornerio.Protocol.API.Auth.AuthFailedException failException && failException.Error == Nornerio.Protocol.API.Auth.ErrorReason.Unknown)
                {
                    CleanErrorLocalPassword(loginInfo.userName, loginInfo.PasswordMD5);
                }

                // Network errors get a second button that starts a TCP connect and trace route
                // diagnosis against the auth service; both buttons eventually bring the login view
                // back through ActiveLoginView.
                if (ExceptionFormatter.IsNetworkError(exp))
                {
                    ConfirmationBox.ShowMessage(msg, (bool confirm, object o) =>
                    {
                        if (!confirm)
                        {
                            // 诊断网络
                            App.Topics.Publish(new NetworkDiagnoseTopic
                            {
                                Background = false,
                                RunNew = true,
                                Tasks = new[] { Services.Auth.ToDiagnoseTask(DiagnoseType.TcpConnect | DiagnoseType.TraceRoute) },
                                Handler = _ => ActiveLoginView(),
                                AdditionInfos = new[] {("user/name", loginInfo.userName)}
                            });
                            GA.Report(GADesigns.DiagnoseStart, "Login");
                        }
                        else
                        {
                            ActiveLoginView();
                        }
                    }, ConfirmationBoxButtons.YesNo, "确定", "网络诊断");
                }
                else
                {
                    ConfirmationBox.ShowMessage(msg, (_, _) => ActiveLoginView(), ConfirmationBoxButtons.Yes);
                }

                TextLog.writeLine(TLogType.ltException, "登录异常！Exception：" + exp);

                //处理外部已知问题
                if (!ExceptionFormatter.HandledAsExternalException(exp, "LoginCtrler.Auth"))
                {
                    App.uniReport.Report(exp, ("nornerio.username", loginInfo.userName));
                }
                return false;
            }
            finally
            {
                // Logs on every exit; msg stays null on success, and with retries each nested call
                // writes its own line.
                TextLog.writeLine(TLogType.ltLogForce,
                    TAG + "LoginEntrance, user:" + loginInfo.userName + ", msg:" + msg);
            }
        }

        /// <summary>
        /// The order matters: UpdateLoginInfo reads curLoginInfo after the view has been closed,
        /// and onLogined receives the user that the database now holds.
        /// </summary>
        private void OnAuthSuccess()
        {
            GA.SetLoginTypeDimension(GA.LoginStatus.NormalLogin);
            CloseLoginView();
            UpdateLoginInfo();
            App.gameArchive.onLogined(LoginInfo);
        }

        #endregion

        /// <summary>
        /// Reads the database's current user each time, so after authentication it reflects the
        /// account just logged in.
        /// </summary>
        private TLoginInfo LoginInfo => App.database.LoginUser;

        #region register by new code

        private string defaultGameSign => "3DPDK";

        // 请求启动注册功能
        public void requireRegister()
        {
            CloseLoginView();
            var scenes = NewRegisterScenes.createRegister(defaultGameSign,
                SysUtils.getUDID(), "https://api.accounts.example/acc/json/invoke", "https://api.accounts.example/vcode/fetch-yzm");
            scenes.StartEvents.AddListener(didRegisterStart);
            scenes.CancelEvents.AddListener(didRegisterCancel);
            scenes.CompletionEvents.AddListener(didRegisterComplete);
        }

        // 当注册开始时执行
        public void didRegisterStart(NewRegisterScenes sender)
        {
        }

        // 当注册被取消时执行
        public void didRegisterCancel(NewRegisterScenes sender)
        {
            NewRegisterScenes.closeRegister(sender);
            ShowLogin();
        }

        // 当注册完成后执行
        public void didRegisterComplete(NewRegisterScenes sender, TRegAction action, TRegisterResult result)
        {
            NewRegisterScenes.closeRegister(sender);
            if (result.isSucc)
            {
                GA.Report(GADesigns.RegisterSucc);

                if (action == TRegAction.raAutoLogin)
                {
                    LoginEntrance(TLoginInfo.BuildWithPwd(result.userName, result.password));
                    return;
                }
            }
            ShowLogin();
        }

        #endregion

        /// <summary>
        /// Treats the info as empty when either the name or the password MD5 is missing, so a name
        /// alone never triggers auto-login.
        /// </summary>
        private bool IsLoginInfoEmpty(TLoginInfo loginInfo)
        {
            return string.IsNullOrEmpty(loginInfo.userName) || string.IsNullOrEmpty(loginInfo.PasswordMD5);
        }

        /// <summary>
        /// When the only configured type is a third-party one, no view is shown at all and the call
        /// turns into a login; otherwise it builds register callbacks per configured type and
        /// pushes a fresh model, which also resets the remember-password flag in curLoginInfo.
        /// </summary>
        private void ShowLoginView
        (
            string userName = "",
            string password = "",
            bool isSavePwd = false,
            bool playEffect = false
        )
        {
            var validLoginTypes = GameConfig.Instance().App.AppDeliveryConfig.ValidLoginTypes;
            if (validLoginTypes.Length == 1 && validLoginTypes[0] != LoginType.Official)
            {
                var loginInfo = App.database.LoginUser;
                if (!IsLoginInfoEmpty(loginInfo))
                {
                    LoginEntrance(loginInfo);
                }
                else
                {
                    SilentLoginWithThird(LoginTypeToThirdOauthType(validLoginTypes[0]));
                }
                return;
            }

            isViewActiving = true;
            curLoginInfo.isSavePwd = isSavePwd;

            Action onRegister = null;
            Action onRegisterWithPhone = null;
            Action onRegisterWithWechat = null;
            Action onRegisterWithApple = null;
            Action onRegisterWithQQ = null;

            // A register callback stays null when its type is not configured or the device lacks
            // support; any login type other than Official, Phone or the other mapped third-party
            // type throws NotSupportedException.
            foreach (var loginType in validLoginTypes)
            {
                switch (loginType)
                {
                    case LoginType.Official:
                        onRegister = OnRegister;
                        break;
                    case LoginType.Phone:
                        if (Phone.IsSupported)
                            onRegisterWithPhone = () =>
                            {
                                App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                                    ActionTopic.ClickId.ClickRegisterByPhone));
                                CloseLoginView();
                                OnClickRegister(ThirdOauthType.PhoneNumber);
                            };
                        break;
                    case LoginType.WeChat:
                        if (WX.IsSupportWechatOauth)
                            onRegisterWithWechat = () =>
                            {
                                App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                                    ActionTopic.ClickId.ClickRegisterByWeChat));
                                OnClickRegister(ThirdOauthType.WeChat);
                            };
                        break;
                    default:
                        throw new NotSupportedException($"暂不支持的登录方式：{loginType}");
                }
            }

            #region appstore anti-addiction
            // The chosen delivery channel switches the view to showing the register privacy
            // agreement and the healthy-game notice instead of the register title.
            var isYingYongBao = App.database.gameConfig.App.AppDeliveryChannel == AppDeliveryChannel.YingYongBao;

            #endregion
            PushToView(new LoginView.Model()
                {
                    isShow = true,
                    isPC = FeatureConfig.IsPC,
                    userName = userName,
                    password = password,
                    isRemberPassword = isSavePwd,
                    onRemberPassword = (confirmMsg, name, pwd) =>
                    {
                        GA.Report(GADesigns.PCLoginRememberPasswordTick, (!isSavePwd).ToString());
                        if (isSavePwd)
                        {
                            ShowLoginView(name, "", false);
                        }
                        else
                        {
                            ConfirmationBox.ShowMessage(confirmMsg, (bool isConfirm, object _) =>
                            {
                                if (!isConfirm)
                                {
                                    pwd = string.Empty;
                                }
                                ShowLoginView(name, pwd, isConfirm);
                            }, ConfirmationBoxButtons.YesClose);
                        }
                    },
                    onLogin = OnLogin,
                    onResetPassword = OnResetPassword,
                    onRegister = onRegister,
                    onRegisterWithPhone = onRegisterWithPhone,
                    onRegisterWithWechat = onRegisterWithWechat,
                    onRegisterWithApple = onRegisterWithApple,
                    onRegisterWithQQ = onRegisterWithQQ,
                    onClose = OnClose,
                    onEditUserName = RefreshLoginViewWithUserLoginInfo,
                    onEditPassword = () => curLoginInfo.isAutoFillPassword = false,
                    playAutoFillEffect = playEffect,
                    onClickPrivacy = OnClickPrivacy,
                    onClickUserAgreement = OnClickUserAgreement,
                    showAgreePrivacyForLogin = !FeatureConfig.IsPC,
                    showAgreePrivacyForRegister = isYingYongBao,
                    showRegisterTitle = !isYingYongBao,
                    showHealthyGame = isYingYongBao,
                }
            );
        }

        /// <summary>
        /// With official accounts available the user sets their own password after binding; without
        /// them the account receives a random password and is logged in silently.
        /// </summary>
        private void OnClickRegister(ThirdOauthType thirdOauthType)
        {
            if (GameConfig.Instance().App.AppDeliveryConfig.ValidLoginTypes.Contains(LoginType.Official))
            {
                OnRegisterWith(thirdOauthType);
            }
            else
            {
                CloseLoginView();
                SilentLoginWithThird(thirdOauthType);
            }
        }

        /// <summary>
        /// Sends a model with isShow false and clears isViewActiving so later error handlers may
        /// show the view again.
        /// </summary>
        private void CloseLoginView()
        {
            isViewActiving = false;
            PushToView(new LoginView.Model()
                {
                    isShow = false
                }
            );
        }

        /// <summary>
        /// On PC an auto-filled field holds only mask characters, so the stored MD5 is used and the
        /// plain password is cleared; otherwise the typed password is kept in curLoginInfo for
        /// saving after a successful login. A plain password wins over an MD5, and with neither the
        /// user is asked to enter one.
        /// </summary>
        private void OnLogin(string userName, string password = "", string passwordMd5 = "")
        {
            GA.Report(GADesigns.LoginBegin);
            curLoginInfo.userName = userName;

            if (FeatureConfig.IsPC)
            {
                if (curLoginInfo.isAutoFillPassword)
                {
                    // The indexer assumes the name still has a saved record; auto-fill is only set
                    // after RefreshLoginViewWithUserLoginInfo found one.
                    passwordMd5 = localLoginInfoSet.userLoginInfos[userName].pwdMD5;
                    curLoginInfo.password = string.Empty;
                    password = string.Empty;
                }
                else
                {
                    passwordMd5 = string.Empty;
                    curLoginInfo.password = password;
                }
            }

            if (!String.IsNullOrEmpty(password))
            {
                LoginEntrance(TLoginInfo.BuildWithPwd(userName, password));
            }
            else if (!string.IsNullOrEmpty(passwordMd5))
            {
                LoginEntrance(TLoginInfo.BuildWithPwdMD5(userName, passwordMd5));
            }
            else
            {
                MessageBox.ShowMessage("请输入登录密码");
            }
        }

        private void OnResetPassword(string userName)
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickFindPasswordEntry));
            CloseLoginView();
            resetPasswrodCtrler.FindPassword(userName);
        }

        private void OnRegister()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickRegisterNornerio));
            CloseLoginView();
            requireRegister();
            GA.Report(GADesigns.LoginToReg);
        }

        /// <summary>
        /// Binds or creates the third-party account, gets a token, resets the password to a random
        /// value with that token, then logs in with it, so the user never sees or needs the
        /// password. It is async void and recalls itself on the retry buttons.
        /// </summary>
        private async void SilentLoginWithThird(ThirdOauthType type)
        {
            try
            {
                // 第三方账号
                var bindInfo = await BindThird.GetBindAccountAsync(type);
                Report(type, ReportStep.QueryBind, string.Format("IsBound_{0}", bindInfo.BindResult.IsBound));

                // No existing account is bound to this third-party identity, so one is created and
                // bound before continuing.
                if (!bindInfo.BindResult.IsBound)
                {
                    bindInfo.BindResult = await BindThird.CreateAndBindAccountAsync(bindInfo.BindRequest);

                    Report(type, ReportStep.CreateAccount, string.Format("Result_{0}", bindInfo.BindResult.IsBound));
                }

                Report(type, ReportStep.SetPassword, "Begin");

                Waiting.CreateInstance("正在获取账号权限，请稍候...");

                // Only bind requests that can also request a token can continue; other kinds stop
                // with NotSupportedException and reach the generic retry dialog.
                var authOption = bindInfo.BindRequest as ITokenRequest;
                if (authOption == null)
                {
                    throw new NotSupportedException("不支持通过当前第三方信息获取账号授权。");
                }
                var token = await App.dataUpdater.SyncUserTokenAsync(authOption);

                Report(type, ReportStep.SetPassword, "GotToken");

                Waiting.CreateInstance("正在设置账号");

                var password = CreateRandomPassword();
                await ResetPasswordComm.ResetPasswordByToken(password, token);

                Report(type, ReportStep.SetPassword, "Success");

                Waiting.ClearInstance();

                LoginEntrance(TLoginInfo.BuildWithPwd(bindInfo.BindResult.AccountName, password));
            }
            catch (Enter.OAuth2OauthException e)
            {
                Waiting.ClearInstance();
                ConfirmationBox.ShowMessage(
                    e.Message,
                    (ok, o) =>
                    {
                        if (ok)
                        {
                            SilentLoginWithThird(type);
                        }
                        else
                        {
                            AppController.Instance.genericQuit();
                        }
                    }, ConfirmationBoxButtons.YesNo, "再试一次", "退出游戏"
                );
                DebugWrapper.LogException(e);
            }
            catch (Exception e)
            {
                Waiting.ClearInstance();
                ConfirmationBox.ShowMessage(
                    "登录失败：" + e.Message,
                    (ok, o) => { SilentLoginWithThird(type); },
                    ConfirmationBoxButtons.Yes, "再试一次"
                );
                DebugWrapper.LogException(e);
            }
        }

        /// <summary>
        /// Builds a 10-character password: all uppercase first, then two random positions among
        /// indices 0 to 8 turned lowercase, then one position among 1 to 7 set to an underscore,
        /// which runs last and so can overwrite a lowercase letter. Index 9 is never picked and
        /// stays uppercase.
        /// </summary>
        private static string CreateRandomPassword()
        {
            var bytes = new byte[10];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)NextSecureRandom('A', 'Z');
            }
            bytes[NextSecureRandom(0, bytes.Length - 1)] = (byte)NextSecureRandom('a', 'z');
            bytes[NextSecureRandom(0, bytes.Length - 1)] = (byte)NextSecureRandom('a', 'z');
            bytes[NextSecureRandom(1, bytes.Length - 2)] = (byte)'_';
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Returns a value in [minValue, maxValue): for example, with minValue 'A' (65), maxValue
        /// 'Z' (90) and random 30, it gives 65 + 30 % 25 = 70, which is 'F'. A new generator is
        /// created for each call.
        /// </summary>
        private static int NextSecureRandom(int minValue, int maxValue)
        {
            var buffer = new byte[4];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(buffer);
            }
            return minValue + (int)(BitConverter.ToUInt32(buffer, 0) % (uint)(maxValue - minValue));
        }

        /// <summary>
        /// Same binding and token steps as the silent login, but the user then chooses the password
        /// in the reset-password controller; the prompt text depends on whether the account was
        /// just created.
        /// </summary>
        private async void OnRegisterWith(ThirdOauthType type)
        {
            try
            {
                Report(type, ReportStep.QueryBind, "Begin");

                // 第三方账号
                var bindInfo = await BindThird.GetBindAccountAsync(type);

                Report(type, ReportStep.QueryBind, $"IsBound_{bindInfo.BindResult.IsBound}");

                if (!bindInfo.BindResult.IsBound)
                {
                    bindInfo.BindResult = await BindThird.CreateAndBindAccountAsync(bindInfo.BindRequest);

                    Report(type, ReportStep.CreateAccount, $"Result_{bindInfo.BindResult.IsBound}");
                }

                Report(type, ReportStep.SetPassword, "Begin");

                string token;
                Waiting.CreateInstance("正在获取账号权限，请稍候...");
                var authOption = bindInfo.BindRequest as ITokenRequest;

                if (authOption != null)
                {
                    token = await App.dataUpdater.SyncUserTokenAsync(authOption);
                }
                else
                {
                    throw new NotSupportedException("不支持通过当前第三方信息获取账号授权。");
                }

                // Cleared before the password prompt so the overlay does not cover the
                // reset-password screen.
                Waiting.ClearInstance();

                Report(type, ReportStep.SetPassword, "GotToken");

                string resetReason = !bindInfo.BindResult.IsBound ? "注册成功，请设置密码" : "您已注册，请重置密码";

                // The user picks the password here. A refusal throws ResetPasswordException of
                // type CancelSetNewPassword, which returns to the login view.
                var password = await resetPasswrodCtrler.SetNewPassword(bindInfo.BindResult.AccountName, token, resetReason);

                Report(type, ReportStep.SetPassword, "Success");

                LoginEntrance(TLoginInfo.BuildWithPwd(bindInfo.BindResult.AccountName, password));
            }
            catch (ResetPasswordException e) when (e.ExceptionType == ResetPasswordException.Type.CancelSetNewPassword)
            {
                Waiting.ClearInstance();
                ShowLogin();
            }
            catch (Enter.ThirdAuthException e) when (e.Type == ThirdAuthFailType.Cancel)
            {
                Waiting.ClearInstance();
                ShowLogin();
            }
            catch (Exception e)
            {
                Waiting.ClearInstance();
                ConfirmationBox.ShowMessage(
                    ExceptionFormatter.ToUserFriendlyString(e, true),
                    (ok, o) => { ShowLogin(); }, ConfirmationBoxButtons.Yes
                );
                DebugWrapper.LogException(e);
            }
        }

        /// <summary>
        /// Closing the view while no user is logged in quits the application; with a current user
        /// it only hides the view.
        /// </summary>
        private void OnClose()
        {
            CloseLoginView();
            GA.Report(GADesigns.LoginCancel);
            if (App.database.CurrentUsername == null)
            {
                TextLog.writeLine(TLogType.ltLog, "RequestCancelLogin");
                AppController.Instance.genericQuit();
            }
        }

        #region local password records
        /// <summary>
        /// PC only; runs after a successful authentication. With a typed password it either saves
        /// it (expiry refreshed, remember flag set) or removes the user's saved entry, depending on
        /// the checkbox; after an auto-fill login only the current user name is updated.
        /// </summary>
        private void UpdateLoginInfo()
        {
			if (FeatureConfig.IsPC)
			{
                var userLoginInfos = localLoginInfoSet.userLoginInfos;
                if (!string.IsNullOrEmpty(curLoginInfo.password))
                {
                    // The current user name is persisted even when the password is not remembered.
                    localLoginInfoSet.userName = curLoginInfo.userName; // always update current user
                    if (userLoginInfos.ContainsKey(curLoginInfo.userName))
                    {
                        var userLoginInfo = userLoginInfos[curLoginInfo.userName];
                        GA.Report(GADesigns.PCLoginLoginInfo, userLoginInfo.saveStage.ToString(), curLoginInfo.isSavePwd.ToString());
                    }
                    else
                    {
                        GA.Report(GADesigns.PCLoginLoginInfo, UserLoginInfoSet.UserLoginInfo.SaveStage.init.ToString(), curLoginInfo.isSavePwd.ToString());
                    }

                    if (curLoginInfo.isSavePwd)
                    {
                        // Builds the saved entry step by step: the existing or new record, a
                        // refreshed expiry, the new password and the remember flag, then writes it
                        // back under the same name.
                        userLoginInfos[curLoginInfo.userName] = UpdateLoginInfoHelper.UpdateRememberPassword(
                            UpdateLoginInfoHelper.UpdatePassword(
                                UpdateLoginInfoHelper.UpdateExpiryDate(
                                    UpdateLoginInfoHelper.GetLoginInfo(userLoginInfos, curLoginInfo.userName)
                                ), curLoginInfo.password
                            ), true
                        );
                        App.gameArchive.SaveUserLoginInfoSet();
                    }
                    else
                    {
                        if (userLoginInfos.ContainsKey(curLoginInfo.userName))
                        {
                            userLoginInfos.Remove(curLoginInfo.userName);
                        }
                        App.gameArchive.SaveUserLoginInfoSet();
                    }
                }
                else if (!string.IsNullOrEmpty(localLoginInfoSet.userName) || curLoginInfo.isAutoFillPassword)
                {
                    localLoginInfoSet.userName = curLoginInfo.userName;
                    App.gameArchive.SaveUserLoginInfoSet();
                }
            }
        }

        /// <summary>
        /// A saved, unexpired entry fills the password with a mask of the stored length and plays
        /// the fill effect; an expired entry keeps only the remember flag; an unknown name gets an
        /// empty form.
        /// </summary>
        private void RefreshLoginViewWithUserLoginInfo(string userName)
        {
            if (userName == null)
            {
                ShowLoginView(userName);
                return;
            }

            curLoginInfo.userName = userName;
            curLoginInfo.isAutoFillPassword = false;

            var userLoginInfos = localLoginInfoSet.userLoginInfos;
            if (userLoginInfos.ContainsKey(userName))
            {
                var userLoginInfo = userLoginInfos[userName];

                if (userLoginInfo.expiryDate > DateTime.Now)
                {
                    ShowLoginView(userName, new string(fillPasswordChar, userLoginInfo.pwdLen),
                        userLoginInfo.savePwd, true);
                    // Set after ShowLoginView because that call pushes a new model, and OnLogin
                    // relies on this flag to use the stored MD5.
                    curLoginInfo.isAutoFillPassword = true;
                }
                else
                {
                    ShowLoginView(userName, string.Empty, userLoginInfo.savePwd);
                }
            }
            else
            {
                ShowLoginView(userName);
            }
        }

        /// <summary>
        /// True only for a non-empty name whose saved entry has not expired; expired entries stay
        /// in the set but are ignored.
        /// </summary>
        private bool ExistUserValidPassword(string userName)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                var userLoginInfos = localLoginInfoSet.userLoginInfos;
                if (userLoginInfos.ContainsKey(userName))
                {
                    var userLoginInfo = userLoginInfos[userName];
                    if (userLoginInfo.expiryDate > DateTime.Now)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when there is no unexpired saved password, which HandleUserLogin treats as
        /// a reason to show the view.
        /// </summary>
        public TLoginInfo? GetLoginInfo(string userName)
        {
            if (ExistUserValidPassword(userName))
            {
                var pwdMD5 = localLoginInfoSet.userLoginInfos[userName].pwdMD5;
                return TLoginInfo.BuildWithPwdMD5(userName, pwdMD5);
            }
            return null;
        }

        /// <summary>
        /// Called after an authentication failure with an unknown reason; the helper receives the
        /// MD5 that failed so it can clear the stored password, and the set is only saved when the
        /// user has an entry.
        /// </summary>
        public void CleanErrorLocalPassword(string userName, string pwdMd5)
        {
            var userLoginInfos = localLoginInfoSet.userLoginInfos;
            if (userLoginInfos.ContainsKey(userName))
            {
                userLoginInfos[userName] = UpdateLoginInfoHelper.CleanErrorPassword(userLoginInfos[userName], pwdMd5);
                App.gameArchive.SaveUserLoginInfoSet();
            }
        }

        /// <summary>
        /// Marks an existing saved entry as saved forever with the new password, then logs in with
        /// the plain password; auto-fill is turned off first so OnLogin on PC does not swap in the
        /// old stored MD5.
        /// </summary>
        public void LoginAndRememberForever(string userName, string password)
        {
            var userLoginInfos = localLoginInfoSet.userLoginInfos;
            if (userLoginInfos.ContainsKey(userName))
            {
                userLoginInfos[userName] =
                    UpdateLoginInfoHelper.SetSaveStateForever(
                        UpdateLoginInfoHelper.UpdatePassword(userLoginInfos[userName], password));
                App.gameArchive.SaveUserLoginInfoSet();
            }
            curLoginInfo.isAutoFillPassword = false;
            OnLogin(userName, password);
        }
        #endregion

        /// <summary>
        /// Used as the follow-up of error dialogs and network diagnosis; it does nothing when the
        /// view is already open.
        /// </summary>
        public void ActiveLoginView()
        {
            if (!isViewActiving)
            {
                ShowLogin();
            }
        }

        /// <summary>
        /// Each report is a three-part key of the registration type, the step name and a free-form
        /// result.
        /// </summary>
        private void Report(ThirdOauthType type, ReportStep step, string info)
        {
            App.uniReport.Report(new [] { string.Format("Register_{0}", type), step.ToString(), info }, 0);
        }

        /// <summary>
        /// Opens the configured privacy policy page in the in-app browser with a return-to-game
        /// label.
        /// </summary>
        private void OnClickPrivacy()
        {
            BrowserHelper.OpenURL(App.database.gameConfig.App.SubConfig.privacyPolicies.PrivacyPolicyUrl, "", "返回游戏");
        }

        private void OnClickUserAgreement()
        {
            BrowserHelper.OpenURL(App.database.gameConfig.App.SubConfig.privacyPolicies.UserAgreementUrl, "", "返回游戏");
        }
    }
}
