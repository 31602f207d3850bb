/*
 * Drives the password-reset flow of the login screen by pushing show or hide models to views and
 * reacting to their callbacks. There are three routes. A registered phone number or a WeChat
 * account is resolved to a bound account and then reset with a token. A security phone goes
 * through user name plus picture code, then SMS code, then new password. An email reset link is
 * sent after a picture-code check. Each step closes its own view before showing the next, and a
 * server refusal usually re-shows the same view with an error tip. SMS cooldown records live in a
 * static dictionary keyed by user name, and the close buttons return to login only when no user is
 * signed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.Protocol.API.OAuth;
using com.prideria.zalnora;
using GameBase;
using UniRx;
using Components.DataCenter;
using Components.Enter;
using Components.Topic;
using Components.ExceptionTrack;
using Components.Login;
using Object = UnityEngine.Object;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.ResetPassword
{
    public class ResetPasswrodCtrler : SubCtrler
    {
        /// <summary>
        /// Shared by all instances. For each user name it holds the SMS-code cooldown reported by
        /// the server and the Unity time it arrived, so re-showing the SMS view can resume the
        /// countdown. Each successful code request overwrites the entry, and it is removed only
        /// after a successful phone reset.
        /// </summary>
        static Dictionary<string, UserGetPhoneVerifyCodeRecord> userGetPhoneVerifyCodeRecordDict = new Dictionary<string, UserGetPhoneVerifyCodeRecord>();
        
        const string TAG = "#ResetPasswrodCtrler#";
        /// <summary>
        /// Step labels for the third-party and registered-phone routes. Only their names are used,
        /// as the step field of analytics reports.
        /// </summary>
        private enum ThirdStep {
            Input,
            SendSms,
            GetBind,
            SetNewPassword,
        }
        
        /// <summary>
        /// Labels sent with analytics events of the security-phone route, one for each view in that
        /// route.
        /// </summary>
        class PhoneStep
        {
            public const string InputUserName = "InputUserName";
            public const string InputPhoneVerificationCode = "InputPhoneVerificationCode";
            public const string InputNewPassword = "InputNewPassword";
        }

        /// <summary>
        /// Controller the flow hands back to. It shows the login view and performs the final login
        /// after a reset.
        /// </summary>
        public LoginCtrler loginCtrler;
        
        /// <summary>
        /// User name given to FindPassword. It prefills the security-phone view whenever the user
        /// switches to that route.
        /// </summary>
        private string _userName;

        /// <summary>
        /// Records which picture-code view is open: the user-name view sets it true and the mail
        /// view sets it false. RefreshVerifyCode reads it to choose how to report a failed refresh,
        /// because both views share that handler.
        /// </summary>
        private bool _isUserNameViewShown;

        /// <summary>
        /// Public entry point. Every reset starts at the registered-phone view, and the user can
        /// switch to the other routes from there.
        /// </summary>
        public void FindPassword(string userName)
        {
            GA.Report(GADesigns.ResetPassword_Start);
            this._userName = userName;
            ShowInputRegisterPhoneNumber();
        }

        /// <summary>
        /// Closes both security-phone views before opening the mail view, because this is reached
        /// from either of them.
        /// </summary>
        private void ResetPasswordByEmail()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickFindPasswordByEmail));
            
            CloseInpuUserNameView();
            CloseInputPhoneVerifyCodeView();
            ShowInputMailView();
        }
        
        private void ShowResetPasswordByWechat()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, 
                ActionTopic.ClickId.ClickFindPasswordByWechat));
            
            ShowResetPasswordByThird(ThirdOauthType.WeChat);
        }
        
        /// <summary>
        /// Because this is async void, no exception can reach a caller, so all of them are caught
        /// here. On success the returned credentials go straight to login. On any failure the login
        /// view is shown, and only a user cancel of the new-password view skips the message box and
        /// logging.
        /// </summary>
        private async void ShowResetPasswordByThird(ThirdOauthType type)
        {
            try {
                GA.Report(GADesigns.ResetPassword_Start, type.ToString());
                var loginInfo = await ResetPasswordByThird(type);
                loginCtrler.LoginEntrance(loginInfo);
                ReportThirdResultToGA(type, true);
            } catch(Exception e) {
                ReportThirdResultToGA(type, false);
                ShowLogin();
                // SetNewPassword raises this cancel exception when its view is closed. Treating it
                // as silent keeps a deliberate close from appearing as an error.
                if(e is ResetPasswordException && ((ResetPasswordException) e).ExceptionType ==
                   ResetPasswordException.Type.CancelSetNewPassword)
                {
                   return;
                }
                MessageBox.ShowMessage(ExceptionFormatter.ToUserFriendlyString(e));
                DebugWrapper.LogException(e);                
            }
        }
        
        /// <summary>
        /// Resolves the third-party identity to an account, creating and binding a new account when
        /// none is bound yet, then continues with the token reset. alreadyBind is passed on so the
        /// new-password view's title can tell an existing account from a freshly created one. The
        /// finally clears the waiting indicator on success, throw or cancel alike.
        /// </summary>
        private async Task<TLoginInfo> ResetPasswordByThird(ThirdOauthType type) {
            try {
                var bindInfo = await BindThird.GetBindAccountAsync(type);
                var alreadyBind = bindInfo.BindResult.IsBound;
                ReportThirdResultToGA(type, ThirdStep.GetBind, $"AlreadyBind_{alreadyBind}");
                // A WeChat identity with no bound account takes this branch. The BindResult from
                // creation replaces the lookup result, so the later reset uses the new account's
                // name.
                if (!alreadyBind) {
                    var bindResult = await BindThird.CreateAndBindAccountAsync(bindInfo.BindRequest);
                    bindInfo.BindResult = bindResult;
                    ReportThirdResultToGA(type, ThirdStep.GetBind, "Create");
                }
                
                return await ResetPasswordByThird(bindInfo, type, alreadyBind);
            } finally {
                Waiting.ClearInstance();
            }
        }
        
        /// <summary>
        /// Shared tail of the WeChat and registered-phone routes. It exchanges the bind request for
        /// a user token, asks for a new password through SetNewPassword, and returns credentials
        /// built from the bound account name and that password. alreadyBind defaults to true, which
        /// is what the registered-phone route gets, since it only reaches here for bound numbers.
        /// </summary>
        private async Task<TLoginInfo> ResetPasswordByThird(BindInfo bindInfo, ThirdOauthType type, bool alreadyBind = true) {
            try {
                ReportThirdResultToGA(type, ThirdStep.SetNewPassword, "Start");
                Waiting.CreateInstance("正在获取账号权限，请稍候...");
                string token;
                // Only a bind request that implements ITokenRequest can be turned into a token.
                // Any other request type fails with NotSupportedException, which reaches the
                // caller as a thrown exception.
                if (bindInfo.BindRequest is ITokenRequest tokenOauthData) {
                    token = await App.dataUpdater.SyncUserTokenAsync(tokenOauthData);
                } else {
                    throw new NotSupportedException("不支持通过当前第三方信息获取账号授权。");
                }

                // Cleared before the password view opens so the indicator does not sit over it.
                // SetNewPassword creates its own indicator once a password is submitted.
                Waiting.ClearInstance();
                ReportThirdResultToGA(type, ThirdStep.SetNewPassword, "GotToken");
                // Awaiting the observable waits until the user submits a password the server
                // accepts, and yields that password. Closing the view throws the cancel exception
                // instead and also runs CancelResetPassword.
                string loginPwd = await SetNewPassword(bindInfo.BindResult.AccountName, token, alreadyBind?"重置登录密码":"已为您注册新账号，请设置密码", CancelResetPassword);
            
                ReportThirdResultToGA(type, ThirdStep.SetNewPassword, "Success");
                return TLoginInfo.BuildWithPwd( bindInfo.BindResult.AccountName, loginPwd);
            } finally {
                // Also clears the indicator that SetNewPassword leaves up after a successful
                // reset.
                Waiting.ClearInstance();
            }
        }

        
        /// <summary>
        /// Registered-phone view: the user enters a number, receives an SMS code and, if the number
        /// is bound, continues to the token reset. It also offers switches to mail, to the security
        /// phone, to WeChat where WeChat OAuth is supported, and back to login.
        /// </summary>
        private void ShowInputRegisterPhoneNumber()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, 
                ActionTopic.ClickId.ClickFindPasswordByPhone));

            GA.Report(GADesigns.ResetPassword_Start, ThirdOauthType.PhoneNumber.ToString());

            Action onResetByApple = null;

            Action onResetByWechat = null;
            // When WeChat OAuth is unsupported the handler stays null, so the view receives no
            // WeChat callback.
            if (WX.IsSupportWechatOauth) {
                onResetByWechat = () => {
                    ReportThirdSwitchToGA(ThirdOauthType.PhoneNumber, ThirdStep.Input, ThirdOauthType.WeChat.ToString());
                    CloseInputRegisterPhoneNumber();
                    ShowResetPasswordByWechat();                    
                };
            }
            
            PushToView(new ResetPasswordByRegisterPhoneView.Model()
            {
                IsShow = true,
                OnResetByWechat = onResetByWechat,
                OnResetByApple = onResetByApple,
                OnResetByMail = () =>
                {
                    ReportThirdSwitchToGA(ThirdOauthType.PhoneNumber, ThirdStep.Input, "Mail");
                    CloseInputRegisterPhoneNumber();
                    ResetPasswordByEmail();
                },
                OnResetBySecurityPhoneNumber = () =>
                {
                    ReportThirdSwitchToGA(ThirdOauthType.PhoneNumber, ThirdStep.Input, "SafePhone");
                    CloseInputRegisterPhoneNumber();
                    ShowInputUserNameView(_userName);
                },
                OnGoBack = () =>
                {
                    ReportThirdSwitchToGA(ThirdOauthType.PhoneNumber, ThirdStep.Input, "BackToLogin");
                    CloseInputRegisterPhoneNumber();
                    ShowLogin();
                },
                OnCancel = () =>
                {
                    ReportThirdResultToGA(ThirdOauthType.PhoneNumber, ThirdStep.Input, "Cancel");
                    CancelResetPassword();
                },
                OnSendSms = async phoneNo =>
                {
                    var result = await ThirdServiceComm.SendSmsVerifyCode(phoneNo);
                    ReportThirdResultToGA(ThirdOauthType.PhoneNumber, ThirdStep.SendSms, $"SendSmsResult_{result.Result}");
                    return (result.Result, result.ErrorMessage);
                },
                OnGotVerifyCode = async (phoneNo, smsVerifyCode) =>
                {
                    var phoneOauthData = new PhoneVerifyData
                    {
                        MobilePhoneNumber = phoneNo,
                        SmsVerifyCode = smsVerifyCode
                    };

                    var info = await BindThird.GetBindAccountAsync(phoneOauthData);
                    
                    ReportThirdResultToGA(ThirdOauthType.PhoneNumber, ThirdStep.GetBind, $"Result_{info.IsBound}");

                    if (info.IsBound) {
                        var loginInfo = await ResetPasswordByThird(new BindInfo { 
                            BindRequest = phoneOauthData,
                            BindResult = info,
                        }, ThirdOauthType.PhoneNumber);
                        
                        loginCtrler.LoginEntrance(loginInfo);
                    } else {
                        MessageBox.ShowMessage(info.ErrorMessage);
                    }
                },
            });
        }

        /// <summary>
        /// Hides the registered-phone view by pushing a model whose only setting is IsShow false.
        /// The other close methods follow the same pattern for their views.
        /// </summary>
        void CloseInputRegisterPhoneNumber()
        {
            PushToView(new ResetPasswordByRegisterPhoneView.Model
            {
                IsShow = false
            });
        }

        /// <summary>
        /// Hides the new-password view opened by SetNewPassword. CloseInputNewPasswordView pushes
        /// the same model for the security-phone route's use of this view.
        /// </summary>
        private void CloseNewPasswordView()
        {
            PushToView(new ResetPasswordNewPassword.Model()
            {
                isShow = false,
            });
        }

        /// <summary>
        /// Wraps the new-password view as a cold observable, so each subscription pushes a new
        /// view; awaiting subscribes once. It emits the accepted password and completes, or errors
        /// with the server failure, or with a cancel exception when the view is closed. The
        /// returned disposable is empty, so unsubscribing does not close the view.
        /// </summary>
        public IObservable<string> SetNewPassword(string accountName, string token, string title,Action onClose = null) {
            return Observable.Create<string>(obs => {
                PushToView(new ResetPasswordNewPassword.Model()
                {
                    isShow = true,
                    UserName = accountName,
                    Title = title,
                    OnClose = () => {
                        CloseNewPasswordView();
                        // The error is raised first and the caller's extra close action runs after
                        // it. ResetPasswordByThird passes CancelResetPassword as that action.
                        obs.OnError(new ResetPasswordException(ResetPasswordException.Type.CancelSetNewPassword, "您取消了设置密码"));
                        onClose?.Invoke();
                    },
                    OnNext = async newPassword => {
                        // On success this indicator is left up, and the awaiting
                        // ResetPasswordByThird clears it in its finally.
                        Waiting.CreateInstance("正在重置账号密码，请稍候...");
                        try {
                            await ResetPasswordComm.ResetPasswordByToken(newPassword, token);
                                                        
                            CloseNewPasswordView();
                            obs.OnNext(newPassword);
                            obs.OnCompleted();
                        } catch (Exception e) {
                            Waiting.ClearInstance();
                            CloseNewPasswordView();
                            obs.OnError(e);                            
                        }
                    }
                });
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// First step of the security-phone route: user name plus picture code. When the bind-phone
        /// lookup is refused, this is called again with isRefresh true and an error tip, re-pushing
        /// the view with the same name. It also marks the user-name view as current for
        /// RefreshVerifyCode.
        /// </summary>
        private void ShowInputUserNameView(string userName = null, bool isRefresh = false, string errorTip = null)
        {
            _isUserNameViewShown = true;
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, 
                ActionTopic.ClickId.ClickFindPasswordBySafeMobile));

            Action onResetByApple = null;
            Action onResetByWechat = null;
            if (WX.IsSupportWechatOauth) {
                onResetByWechat = () => {
                    CloseInpuUserNameView();
                    ShowResetPasswordByWechat();                    
                };
            }
            Action onResetByPhoneNo = null;
            // The switch to the registered-phone route is offered only when Phone.IsSupported;
            // otherwise the view gets null.
            if (Phone.IsSupported) {
                onResetByPhoneNo = () =>
                {
                    CloseInpuUserNameView();
                    ShowInputRegisterPhoneNumber();
                };
            }
            
            PushToView(new ResetPasswordInputUserName.Model
            {
                isShow = true,
                isRefresh = isRefresh,
                ErrorTipStr = errorTip,
                OnNext = GetBindPhone,
                OnRefreshVerifyCode = RefreshVerifyCode,
                OnClose = () =>
                {
                    GA.Report(GADesigns.ResetPassword_CloseResetByPhone,"InputUserName");
                    CloseInpuUserNameView();
                    CancelResetPassword();
                },
                OnGoBack = () =>
                {
                    GA.Report(GADesigns.ResetPassword_GoBackFromResetByPhone,"InputUserName");
                    CloseInpuUserNameView();
                    ShowLogin();
                },
                OnResetByMail = () =>
                {
                    GA.Report(GADesigns.ResetPassword_SwitchToResetByEmail,"InputUserName");
                    CloseInpuUserNameView();
                    ResetPasswordByEmail();
                },
                OnResetByWechat = onResetByWechat,
                OnResetByApple = onResetByApple,
                OnResetByRegisterPhoneNumber = onResetByPhoneNo,
                UserName = userName
            });
        }

        private void CloseInpuUserNameView()
        {
            PushToView(new ResetPasswordInputUserName.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Looks up the phone bound to the user name, checked against the picture code. Success
        /// moves on to the SMS-code view with that number, and a server refusal re-shows the
        /// user-name view with its message. A transport error only shows the bad-network tip and
        /// leaves the current view open.
        /// </summary>
        private void GetBindPhone(string userName, string pictureVerifyCode)
        {
            Waiting.CreateInstance("正在获取绑定手机");
            ResetPasswordComm.GetBindPhone(userName, pictureVerifyCode).Subscribe(getBindPhoneResult =>
            {
                Waiting.ClearInstance();
                if (getBindPhoneResult.isSucc)
                {
                    GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputUserName, "true");
                    CloseInpuUserNameView();
                    ShowInputPhoneVerifyCodeView(userName, pictureVerifyCode, getBindPhoneResult.phoneNumber);
                }
                else
                {
                    GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputUserName, "false");
                    ShowInputUserNameView(userName, true, getBindPhoneResult.errMsg);
                }
            }, exp =>
            {
                GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputUserName, "false");
                Waiting.ClearInstance();
                MessageBox.BadNetworkTips();
                LogInterfaceException(exp, "GetBindPhone");
            });
        }

        /// <summary>
        /// SMS-code step. The countdown resumes from the stored record: remaining seconds equal the
        /// cooldown in seconds minus the seconds elapsed since it was received. For example, 60000
        /// ms received at time 100 and shown at 130 gives 60 - 30 = 30. With no record the cooldown
        /// is 0. Once more time has passed than the cooldown the value turns negative and is passed
        /// to the view as is.
        /// </summary>
        private void ShowInputPhoneVerifyCodeView(string userName, string pictureVerifyCode, string bindPhoneNumber,
            string errorTip = null)
        {
            var cooldown = 0L;

            if (userGetPhoneVerifyCodeRecordDict.ContainsKey(userName))
            {
                var record = userGetPhoneVerifyCodeRecordDict[userName];
                // Time.time counts seconds since the game started, so a record only means
                // something within one run, just as the dictionary only lives in memory.
                cooldown = (long)(TimeSpan.FromMilliseconds(record.cooldownInMS).TotalSeconds - (UnityEngine.Time.time - record.receiveInSecond));
            }

            Action onResetByApple = null;

            Action onResetByWechat = null;
            if (WX.IsSupportWechatOauth) {
                onResetByWechat = () => {
                    CloseInputPhoneVerifyCodeView();
                    ShowResetPasswordByWechat();                    
                };
            }
            Action onResetByPhoneNo = null;
            if (Phone.IsSupported) {
                onResetByPhoneNo = () =>
                {
                    CloseInputPhoneVerifyCodeView();
                    ShowInputRegisterPhoneNumber();
                };
            }
            
            PushToView(new ResetPasswordInputSMSVerifyCode.Model
            {
                isShow = true,
                ErrorTipStr = errorTip,
                OnNext = phoneVerifyCode => { CheckPhoneVerifyCode(userName, pictureVerifyCode, bindPhoneNumber, phoneVerifyCode, () =>
                {
                    CloseInputPhoneVerifyCodeView();
                    ShowInputNewPasswordView(userName, pictureVerifyCode, bindPhoneNumber, phoneVerifyCode);
                });
                },
                OnRefreshPhoneVerifyCode = () => { RefreshPhoneVerifyCode(userName, pictureVerifyCode, bindPhoneNumber); },
                OnCheckPhoneVerifyCode = phoneVerifyCode => {

                },
                OnClose = () =>
                {
                    GA.Report(GADesigns.ResetPassword_CloseResetByPhone, PhoneStep.InputPhoneVerificationCode);
                    CloseInputPhoneVerifyCodeView();
                    CancelResetPassword();
                },
                OnGoBack = () =>
                {
                    GA.Report(GADesigns.ResetPassword_GoBackFromResetByPhone, PhoneStep.InputPhoneVerificationCode);
                    CloseInputPhoneVerifyCodeView();
                    ShowInputUserNameView(userName);
                },
                OnResetByMail = () =>
                {
                    GA.Report(GADesigns.ResetPassword_SwitchToResetByEmail,PhoneStep.InputPhoneVerificationCode);
                    CloseInputPhoneVerifyCodeView();
                    ResetPasswordByEmail();
                },
                OnResetByWechat = onResetByWechat,
                OnResetByApple = onResetByApple,
                OnResetByRegisterPhoneNumber = onResetByPhoneNo,
                PhoneNum = bindPhoneNumber,
                CooldownInSecond = cooldown
            });
        }

        private void CloseInputPhoneVerifyCodeView()
        {
            PushToView(new ResetPasswordInputSMSVerifyCode.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Requests a new SMS code for the bound phone. On success it stores the server's active
        /// timeout and the current time under the user name, then re-shows the view so the
        /// countdown starts from that record. On refusal it re-shows the view with the error tip,
        /// and the countdown is computed from any earlier record.
        /// </summary>
        private void RefreshPhoneVerifyCode(string userName, string pictureVerifyCode, string bindPhoneNumber)
        {
            Waiting.CreateInstance("正在获取手机验证码");
            ResetPasswordComm.GetPhoneVerifyCode(userName, bindPhoneNumber).Subscribe(
                getPhoneVerifyCodeResult =>
                {
                    Waiting.ClearInstance();
                    if (getPhoneVerifyCodeResult.isSucc)
                    {
                        GA.Report(GADesigns.ResetPassword_RefreshPhoneVerificationCode,  "true");
                        UserGetPhoneVerifyCodeRecord getPhoneVerifCodeRecord = new UserGetPhoneVerifyCodeRecord
                        {
                            cooldownInMS = getPhoneVerifyCodeResult.activeTimeOutMS,
                            receiveInSecond = UnityEngine.Time.time
                        };
                        // Assigning through the indexer replaces any earlier record for the same
                        // user, so the latest cooldown wins.
                        userGetPhoneVerifyCodeRecordDict[userName] = getPhoneVerifCodeRecord;
                        ShowInputPhoneVerifyCodeView(userName, pictureVerifyCode, bindPhoneNumber);
                    }
                    else
                    {
                        GA.Report(GADesigns.ResetPassword_RefreshPhoneVerificationCode,  "false");
                        ShowInputPhoneVerifyCodeView(userName, pictureVerifyCode, bindPhoneNumber,
                            getPhoneVerifyCodeResult.errMsg);
                    }
                }, exp =>
                {
                    GA.Report(GADesigns.ResetPassword_RefreshPhoneVerificationCode,"false");
                    Waiting.ClearInstance();
                    MessageBox.BadNetworkTips();
                    LogInterfaceException(exp, "GetPhoneVerifyCode");
                });
        }

        /// <summary>
        /// Asks the server whether the SMS code is right. On success the view is first re-pushed
        /// without an error tip, clearing any earlier one, and then onCheckSucc runs; from
        /// ShowInputPhoneVerifyCodeView that closes the view and moves on. On refusal the view is
        /// re-shown with the server message.
        /// </summary>
        private void CheckPhoneVerifyCode(string userName, string pictureVerifyCode, string bindPhoneNumber,
            string phoneVerifyCode, Action onCheckSucc = null)
        {
            Waiting.CreateInstance("正在检查手机验证码");
            ResetPasswordComm.CheckPhoneVerifyCode(userName, bindPhoneNumber, phoneVerifyCode).Subscribe(
                checkPhoneVerifyCodeResult =>
                {
                    Waiting.ClearInstance();
                    if (checkPhoneVerifyCodeResult.isSucc)
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult,
                            PhoneStep.InputPhoneVerificationCode, "true");
                        ShowInputPhoneVerifyCodeView(userName, pictureVerifyCode, bindPhoneNumber);
                        onCheckSucc?.Invoke();
                    }
                    else
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult,
                            PhoneStep.InputPhoneVerificationCode, "false");
                        ShowInputPhoneVerifyCodeView(userName, pictureVerifyCode, bindPhoneNumber,
                            checkPhoneVerifyCodeResult.errMsg);
                    }
                }, exp =>
                {
                    GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputPhoneVerificationCode,
                        "false");
                    Waiting.ClearInstance();
                    MessageBox.BadNetworkTips();
                    LogInterfaceException(exp, "CheckPhoneVerifyCode");
                });
        }

        /// <summary>
        /// Last security-phone step. It reuses the new-password view but resets through
        /// ResetPasswordByPhone instead of a token, and a failed reset calls this again with the
        /// server's error tip.
        /// </summary>
        private void ShowInputNewPasswordView(string userName, string pictureVerifyCode, string bindPhoneNumber,
            string phoneVerifyCode, string errorTip = null)
        {
            PushToView(new ResetPasswordNewPassword.Model
            {
                isShow = true,
                ErrorTip = errorTip,
                OnClose = () =>
                {
                    GA.Report(GADesigns.ResetPassword_CloseResetByPhone,PhoneStep.InputNewPassword);
                    CloseInputNewPasswordView();
                    CancelResetPassword();
                },
                OnNext = newPassword =>
                {
                    ResetPasswordByPhone(userName, pictureVerifyCode, bindPhoneNumber, phoneVerifyCode, newPassword);
                },
                UserName = userName
            });
        }

        private void CloseInputNewPasswordView()
        {
            PushToView(new ResetPasswordNewPassword.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Sends the user name, picture code, SMS code and new password. bindPhoneNumber is not
        /// sent; it is carried only so the new-password view can be re-shown on failure. On success
        /// the user's cooldown record is dropped, so a later reset starts without a countdown.
        /// </summary>
        private void ResetPasswordByPhone(string userName, string pictureVerifyCode, string bindPhoneNumber,
            string phoneVerifyCode, string newPassword)
        {
            Waiting.CreateInstance("正在设置新密码");
            ResetPasswordComm.ResetPasswordByPhone(userName, pictureVerifyCode, phoneVerifyCode, newPassword).Subscribe(
                resetPasswordByPhoneResult =>
                {
                    Waiting.ClearInstance();
                    if (resetPasswordByPhoneResult.isSucc)
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputNewPassword, "true");
                        CloseInputNewPasswordView();
                        ShowResetPasswordSuccTipView(userName, newPassword);
                        userGetPhoneVerifyCodeRecordDict.Remove(userName);
                    }
                    else
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputNewPassword, "false");
                        ShowInputNewPasswordView(userName, pictureVerifyCode, bindPhoneNumber, phoneVerifyCode,
                            resetPasswordByPhoneResult.errMsg);
                    }
                }, exp =>
                {
                    GA.Report(GADesigns.ResetPassword_ResetByPhoneNextStepResult, PhoneStep.InputNewPassword, "false");
                    Waiting.ClearInstance();
                    MessageBox.BadNetworkTips();
                    LogInterfaceException(exp, "ResetPasswordByPhone");
                });
        }

        /// <summary>
        /// Final view of the security-phone route. Login uses the just-set password through the
        /// login controller, which remembers the credentials. Closing goes through
        /// CancelResetPassword, which returns to login only when no user is signed in.
        /// </summary>
        private void ShowResetPasswordSuccTipView(string userName, string newPassword)
        {
            PushToView(new ResetPasswordSuccByPhoneWindow.Model
            {
                isShow = true,
                UserName = userName,
                OnClose = () =>
                {
                    CloseResetPasswordSuccTipView();
                    CancelResetPassword();
                },
                OnLogin = () =>
                {
                    Login(userName, newPassword);
                    CloseResetPasswordSuccTipView();
                },
            });
        }

        private void CloseResetPasswordSuccTipView()
        {
            PushToView(new ResetPasswordSuccByPhoneWindow.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Input view of the email route. It marks the mail view as current, so a failed
        /// picture-code refresh appears inside this view as an error tip rather than a message box.
        /// Its next step checks the picture code before the mail is sent.
        /// </summary>
        private void ShowInputMailView(bool isRefresh = false, string errorTip = null)
        {
            _isUserNameViewShown = false;
            Action onResetByApple = null;

            Action onResetByWechat = null;
            if (WX.IsSupportWechatOauth) {
                onResetByWechat = () => {
                    CloseInputMailView();
                    ShowResetPasswordByWechat();                    
                };
            }
            Action onResetByRegisterPhoneNumber = null;
            if (Phone.IsSupported) {
                onResetByRegisterPhoneNumber = () =>
                {
                    CloseInputMailView();
                    ShowInputRegisterPhoneNumber();
                };
            }
                                    
            PushToView(new ResetPasswordInputMail.Model
            {
                isShow = true,
                isRefresh = isRefresh,
                ErrorTipStr = errorTip,
                OnNext = CheckVerifyCodeAndSendMail,
                OnRefreshVerifyCode = RefreshVerifyCode,
                OnCheckVerifyCode = CheckPictureVerifyCode,
                OnClose = () =>
                {
                    GA.Report(GADesigns.ResetPassword_CloseResetByEmail);
                    CloseInputMailView();
                    CancelResetPassword();
                },
                OnGoBack = () =>
                {
                    GA.Report(GADesigns.ResetPassword_GoBackFromResetByEmail);
                    CloseInputMailView();
                    ShowLogin();
                },
                OnResetByPhone = () =>
                {
                    GA.Report(GADesigns.ResetPassword_SwitchToResetByPhone);
                    CloseInputMailView();
                    ShowInputUserNameView(_userName);
                },
                OnResetByWechat = onResetByWechat,
                OnResetByApple = onResetByApple,
                OnResetByRegisterPhoneNumber = onResetByRegisterPhoneNumber,
            });
        }

        private void CloseInputMailView()
        {
            PushToView(new ResetPasswordInputMail.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Checks the picture code first and sends the reset mail only when it is valid. An invalid
        /// code re-shows the mail view with isRefresh set and an error tip, and a transport error
        /// shows the bad-network tip and is logged.
        /// </summary>
        private void CheckVerifyCodeAndSendMail(string emailAddr, string pictureVerifyCode)
        {
            CheckPictureVerifyCode(pictureVerifyCode).Subscribe(isValid =>
            {
                if (isValid)
                {
                    SendEmail(emailAddr);
                }
                else
                {
                    ShowInputMailView(true, "验证码错误");
                }
            }, exp =>
            {
                MessageBox.BadNetworkTips();
                LogInterfaceException(exp, "CheckPictureVerifyCode");
            });
        }

        /// <summary>
        /// Sends the reset mail. On success the mail view is replaced by a tip showing the address
        /// and the server's activeTimeout string; a refusal re-shows the mail view with the server
        /// message.
        /// </summary>
        private void SendEmail(string emailAddr)
        {
            Waiting.CreateInstance("正在发送重设密码邮件");
            ResetPasswordComm.SendFindPasswordEmail(emailAddr).Subscribe(
                findPasswordSendEmailResult =>
                {
                    Waiting.ClearInstance();
                    if (findPasswordSendEmailResult.isSucc)
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByEmailNextStepResult, "true");
                        CloseInputMailView();
                        ShowSendEmailSuccView(emailAddr, findPasswordSendEmailResult.activeTimeout);
                    }
                    else
                    {
                        GA.Report(GADesigns.ResetPassword_ResetByEmailNextStepResult, "false");
                        ShowInputMailView(true, findPasswordSendEmailResult.errMsg);
                    }
                }, exp =>
                {
                    GA.Report(GADesigns.ResetPassword_ResetByEmailNextStepResult, "false");
                    Waiting.ClearInstance();
                    MessageBox.BadNetworkTips();
                    LogInterfaceException(exp, "SendFindPasswordEmail");
                });
        }

        /// <summary>
        /// Both buttons end the flow through CancelResetPassword. Going to mail also opens the
        /// provider's web mail when GetEmailLoginUrl knows the domain; for any other domain nothing
        /// is opened.
        /// </summary>
        private void ShowSendEmailSuccView(string emailAddr, string effectTime)
        {
            PushToView(new ResetPasswordOpenMailTip.Model
            {
                isShow = true,
                OnClose = () =>
                {
                    CloseSendEmailSuccView();
                    CancelResetPassword();
                },
                OnGotoMail = () =>
                {
                    CloseSendEmailSuccView();
                    CancelResetPassword();
                    var emailLoginUrl = GetEmailLoginUrl(emailAddr);
                    if (emailLoginUrl != null)
                    {
                        UnityEngine.Application.OpenURL(emailLoginUrl);
                    }
                },
                MailAddr = emailAddr,
                EffectTime = effectTime
            });
        }

        private void CloseSendEmailSuccView()
        {
            PushToView(new ResetPasswordOpenMailTip.Model
            {
                isShow = false
            });
        }

        /// <summary>
        /// Shared by the user-name and mail views. It creates a new picture-code key, fetches its
        /// image and writes it into the given RawImage. A failure is shown as a message box in the
        /// user-name view, or otherwise as an error tip that re-pushes the mail view, chosen by
        /// _isUserNameViewShown.
        /// </summary>
        private void RefreshVerifyCode(UnityEngine.UI.RawImage verifyCodeImg)
        {
            Waiting.CreateInstance("正在刷新图形验证码");
            ResetPasswordComm.CreateVerifyCodeKey().Then(ResetPasswordComm.GetVerifyCodePicture).Subscribe(
                verifyCodeTexture2D =>
                {
                    GA.Report(GADesigns.ResetPassword_RefreshImageVerificationCode,  "true");
                    Waiting.ClearInstance();
                    verifyCodeImg.texture = verifyCodeTexture2D;
                }, exp =>
                {
                    GA.Report(GADesigns.ResetPassword_RefreshImageVerificationCode,  "false");
                    Waiting.ClearInstance();
                    if (_isUserNameViewShown)
                        MessageBox.BadNetworkTips();
                    else
                        ShowInputMailView(true, "验证码刷新异常，请检查网络！");
                    LogInterfaceException(exp, "CreateVerifyCodeKey");
                });
        }

        /// <summary>
        /// The waiting indicator is created when this is called, not when the result is subscribed,
        /// so the result has to be subscribed for either handler to clear it. An error clears the
        /// indicator and shows the bad-network tip before passing on to the subscriber. A result is
        /// mapped to the server's valid flag.
        /// </summary>
        private IObservable<bool> CheckPictureVerifyCode(string pictureVerifyCode)
        {
            Waiting.CreateInstance("正在校验图形验证码");
            return ResetPasswordComm.CheckVerifyCode(pictureVerifyCode).DoOnError(exp =>
            {
                Waiting.ClearInstance();
                MessageBox.BadNetworkTips();
            }).Select(checkVerifyCodeResult =>
            {
                Waiting.ClearInstance();
                return checkVerifyCodeResult.valid;
            });
        }

        /// <summary>
        /// Every close button ends here. When someone is already signed in this shows nothing;
        /// otherwise the login view returns.
        /// </summary>
        private void CancelResetPassword()
        {
            if (App.database.CurrentUsername == null)
                ShowLogin();
        }

        private void ShowLogin(string username = null)
        {
            loginCtrler.ShowLogin(username);
        }

        private void Login(string userName, string password)
        {
            loginCtrler.LoginAndRememberForever(userName, password);
        }

        private string GetEmailLoginUrl(string emailAddr)
        {
            if (!emailAddr.Contains("@"))
            {
                return null;
            }

            var emailAddrList = emailAddr.Split('@');
            var emailDomain = emailAddrList[1];
            var commonUsedEmails = new[] {"163.com", "qq.com", "126.com", "hotmail.com", "sina.com", "yahoo.cn",
                "189.cn", "yeah.net"};
            var specialUsedEmails = new Dictionary<string, string>
            {
                {"139.com", "https://mail.10086.cn"},
                {"gmail.com", "https://www.gmail.com"}
            };
            if (commonUsedEmails.Contains(emailDomain))
                return "https://mail." + emailDomain;
            if (specialUsedEmails.ContainsKey(emailDomain))
                return specialUsedEmails[emailDomain];

            return null;
        }

        /// <summary>
        /// Logs the exception tagged with the name of the server call that failed.
        /// </summary>
        private void LogInterfaceException(Exception e, string @interface)
        {
            DebugWrapper.LogExceptionWithExtraMessage(e, "接口调用失败：" + @interface);
        }

        /// <summary>
        /// Analytics helpers that file every event under ResetPassword, with the route as the next
        /// field. For example, ReportThirdSwitchToGA(PhoneNumber, Input, "Mail") sends
        /// ResetPassword, PhoneNumber, Input, SwitchToMail.
        /// </summary>
        private static void ReportThirdResultToGA(ThirdOauthType type, bool result) {
            GA.Report("ResetPassword", type.ToString(), result.ToString());
        }
        
        private static void ReportThirdResultToGA(ThirdOauthType type, ThirdStep step, string result) {
            GA.Report("ResetPassword", type.ToString(), step.ToString(), result);
        }

        private static void ReportThirdSwitchToGA(ThirdOauthType type, ThirdStep step, string otherType) {
            GA.Report("ResetPassword", type.ToString(), step.ToString(), "SwitchTo" + otherType);
        }
    }
}
