/*
 * Wraps a static Java class from an Android SDK package. Every call goes through CallStaticAPI,
 * and results come back through AndroidJavaProxy listeners whose callback methods build a
 * UserLoginResult. Login turns the callback into an awaitable task, while GetLoginRecord keeps
 * whatever result a callback sets during the call. The Java class handle is created on first use
 * and cached.
 */
using System;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;

namespace Components.YingYongBao {
    #region YingYongBaoServices
    public class YingYongBaoService {
        /// <summary>
        /// Joined with a dot to form the Java class name and both listener interface names.
        /// </summary>
        const string sdkPackageName = "com.tencent.tmgp.yingyongbaogameservice";
        const string TAG = "#YingYongBaoService#";

        /// <summary>
        /// Values are cast from the int status the SDK passes, so the order must match its codes: 0
        /// Unknown, 1 Succeed, 2 Fail, 3 Cancel, 4 NeedRegisterRealName.
        /// </summary>
        public enum ActionStatus {
            Unknown=0,
            Succeed,    //成功
            Fail,       //失败
            Cancel,     //取消 
            NeedRegisterRealName,//需要实名制
        }

        public class UserLoginResult {
            public ActionStatus status;
            public int errorCode;
            public string openid;
            public string accessToken;
            public string payToken;
            public string pf;
            public string pfKey;
            public Nornerio.CoreData.Authorization.ThirdOauthType oauthType;

            /// <summary>
            /// Only 2 maps to WeChat and any other value throws. The listeners call this while
            /// building the result, so an unknown platform throws inside the callback before
            /// OnCompleted is reached.
            /// </summary>
            public static Nornerio.CoreData.Authorization.ThirdOauthType PlatformToOauthType(int platform) {
                if (platform == 2) return Nornerio.CoreData.Authorization.ThirdOauthType.WeChat;
                throw new Exception($"不支持的授权类型, platform={platform}");
            }
        }

        /// <summary>
        /// The Java side calls LoginFinish by name through the proxy when the login ends, and
        /// OnCompleted receives the built result.
        /// </summary>
        private class LoginListenerDelegate : AndroidJavaProxy {
            public Action<UserLoginResult> OnCompleted;

            public LoginListenerDelegate() : base(sdkPackageName + "." + "ILoginListener") {
                
            }

            private void LoginFinish(int status, int errorCode, String openid, String accessToken, String payToken, String pf, String pfKey, int platform) {
                OnCompleted?.Invoke(new UserLoginResult() {
                    status = (ActionStatus)status,
                    errorCode = errorCode,
                    openid = openid,
                    accessToken = accessToken,
                    payToken = payToken,
                    pf = pf,
                    pfKey = pfKey,
                    oauthType = UserLoginResult.PlatformToOauthType(platform)
                });
            }
        }

        /// <summary>
        /// Same shape as the login listener, but for the record callback GetLoginRecord.
        /// </summary>
        private class LoginRecordListenerDelegate : AndroidJavaProxy {
            public Action<UserLoginResult> OnCompleted;

            public LoginRecordListenerDelegate() : base(sdkPackageName + "." + "ILoginRecordListener") {

            }

            private void GetLoginRecord(int status, int errorCode, String openid, String accessToken, String payToken, String pf, String pfKey, int platform) {
                OnCompleted?.Invoke(new UserLoginResult() {
                    status = (ActionStatus)status,
                    errorCode = errorCode,
                    openid = openid,
                    accessToken = accessToken,
                    payToken = payToken,
                    pf = pf,
                    pfKey = pfKey,
                    oauthType = UserLoginResult.PlatformToOauthType(platform)
                });
            }
        }

        private static AndroidJavaClass _api_cache;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        private static AndroidJavaClass api => _api_cache ?? (_api_cache = new AndroidJavaClass(sdkPackageName + "." + "YingYongBaoGameActivity"));

        /// <summary>
        /// Completes when the SDK calls back, or at once with status Fail if CallStaticAPI fails; if
        /// the callback never comes, the returned task never finishes.
        /// </summary>
        public static async Task<UserLoginResult> Login(int platform=2) {
            // TrySetResult lets either the callback or the failure branch complete the task,
            // whichever comes first, and a second set does not throw.
            TaskCompletionSource<UserLoginResult> tcs = new TaskCompletionSource<UserLoginResult>();
            bool called = CallStaticAPI("Login", new LoginListenerDelegate() {
                OnCompleted = ret => {
                    tcs.TrySetResult(ret);
                }
            }, platform);
            // Fail here means the static call itself threw; errorCode, the tokens and the other
            // fields keep their default values.
            if (!called) tcs.TrySetResult(new UserLoginResult() { status = ActionStatus.Fail });
            return await tcs.Task;
        }

        /// <summary>
        /// Returns a result only if the SDK calls the listener before CallStatic returns. If the
        /// call fails or the callback comes later, it returns null.
        /// </summary>
        public static UserLoginResult GetLoginRecord() {
            UserLoginResult loginResult = null;
            CallStaticAPI("GetLoginRecord", new LoginRecordListenerDelegate() {
                OnCompleted = ret => {
                    loginResult = ret;
                }
            });
            return loginResult;
        }

        public static void ShowDebugIcon() {
            // The activity is the only argument passed to the Java method.
            CallStaticAPI("ShowDebugIcon", Components.SystemWrapper.AndroidAPI.UnityPlayerActivity);
        }

        /// <summary>
        /// Any exception from the Java call becomes false: Login reports it as Fail, GetLoginRecord
        /// returns null and ShowDebugIcon ignores it. The listener and platform are passed on in
        /// order as the Java method's arguments.
        /// </summary>
        static bool CallStaticAPI(string method, params object[] args) {
            try {
                api.CallStatic(method, args);
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
    #endregion
}
