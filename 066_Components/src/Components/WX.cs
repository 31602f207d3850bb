/*
 * Provides WeChat sign-in and produces WeChat OAuth data as an observable. On PC it gets an
 * authorization URL from the server and shows it in an in-app browser for QR scanning. It then
 * catches the redirect carrying the code and exchanges that code for OAuth data. On mobile it gets
 * the code from a native SDK callback and exchanges it the same way, except that one delivery
 * channel uses its own login routine. Server results are observed on the Unity main thread.
 */
using System;
using System.Web;
using Common;
using Components.UniShare;
using Components.YingYongBao;
using GameBase.Http;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Authorization.Extends;
using Nornerio.Protocol.API.OAuth;
using UniRx;
using UnityEngine;
using ViewComponents.Async;

namespace Components {
    namespace Enter {
        public class WX {
            /// <summary>
            /// False on macOS. Windows skips the installed-client check that every other platform
            /// needs. The delivery config must also list WeChat as a valid login type.
            /// </summary>
            public static bool IsSupportWechatOauth =>
                FeatureConfig.IsMacOS == false &&
                (FeatureConfig.IsWindows ||
                 ShareSDKWrapper.IsClientValid(SocialPlatform.WeChat)) &&
                GameConfig.Instance().App.AppDeliveryConfig.ValidLoginTypes.Contains(LoginType.WeChat);

            public static IObservable<string> GetWechatAuthUrl() {
                return ThirdServiceComm.GetThirdOauthRequestUrl(ThirdOauthType.WeChat)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Select(r => r.Url);
            }

            public static IObservable<WechatOauthData> GetWechatWebAppOauthData(string code) {
                return ThirdServiceComm.GetOauthData(ThirdOauthType.WeChat, code, ThirdOauthAppType.Web)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Select(data => (WechatOauthData) data);
            }

            public static IObservable<WechatOauthData> Auth() {
                if (FeatureConfig.IsPC) {
                    // Each ContinueWith step starts from the previous step's emitted value: the
                    // URL goes to the browser step, then the code goes to the exchange step.
                    return GetWechatAuthUrl()
                        .ContinueWith(GetAuthCodeWithQrUrl)
                        .ContinueWith(GetWechatWebAppOauthData);
                }
                else {
                    if (App.database.gameConfig.App.AppDeliveryChannel == AppDeliveryChannel.YingYongBao) {
                        return YingYongBaoLogin.AuthWX();
                    }
                    else {
                        return Observable.Create<WechatOauthData>(obs => {
                            if (FeatureConfig.IsMobile) {
                                // Disposing the subscription sets this flag, and the callback then
                                // ignores late SDK responses instead of pushing them into an ended
                                // observer.
                                var disposable = new BooleanDisposable();
                                ShareSDKWrapper.GetAuthInfo(SocialPlatform.WeChat, (reqId, state, platform, data) => {
                                    if (disposable.IsDisposed) {
                                        return;
                                    }

                                    // Responses for other platforms are ignored without ending the
                                    // observable.
                                    if (platform != SocialPlatform.WeChat) {
                                        return;
                                    }

                                    // A cancel maps to a UserCancel error, and any other
                                    // non-success state maps to Fail.
                                    if (state == ResponseState.Cancel) {
                                        obs.OnError(new AuthException(AuthException.Type.UserCancel, "取消了微信授权操作"));
                                        return;
                                    }

                                    if (state != ResponseState.Success) {
                                        obs.OnError(new AuthException(AuthException.Type.Fail, "获取微信授权失败"));
                                        return;
                                    }

                                    var code = data.GetString("code");
                                    ThirdServiceComm.GetOauthData(ThirdOauthType.WeChat, code, FeatureConfig.AppType.ToThirdOauthAppType())
                                        .ContinueWithUnityContext(t => {
                                            if (t.IsFaulted) {
                                                obs.OnError(new AuthException(AuthException.Type.Fail, "获取登录认证数据失败！",
                                                    t.Exception));
                                                return;
                                            }

                                            obs.OnNext((WechatOauthData) t.Result);
                                            obs.OnCompleted();
                                        });
                                });
                                return disposable;
                            }

                            // Reached only on a platform that is neither PC nor mobile, since PC
                            // returns earlier.
                            obs.OnError(new NotSupportedException("只支持移动设备和PC"));
                            return Disposable.Empty;
                        });
                    }
                }
            }

            private static IObservable<string> GetAuthCodeWithQrUrl(string qrUrl) {
                return Observable.Create<string>(obs => {
                    // The close callback reports a user cancel, while the URL callback checks each
                    // navigation for the redirect.
                    Components.Browser.InnerBrowser.Instance.OpenURL(qrUrl, "请使用微信扫码", "X", () => {
                        obs.OnError(new AuthException(AuthException.Type.UserCancel, "取消了微信授权操作"));
                    }, currentUrl => {
                        if (String.IsNullOrEmpty(currentUrl))
                            return;

                        var uri = new Uri(currentUrl);
                        // The expected path comes from the redirect_uri query parameter of the QR
                        // URL. When the browser's path equals it, for example both /callback, the
                        // browser is closed and the code query value of the current URL is
                        // emitted.
                        var redirectUrl = new Uri(HttpUtility.ParseQueryString(new Uri(qrUrl).Query).Get("redirect_uri"));
                        if (uri.LocalPath == redirectUrl.LocalPath) {
                            Components.Browser.InnerBrowser.Instance.Close();
                            string code = HttpUtility.ParseQueryString(uri.Query).Get("code");
                            obs.OnNext(code);
                            obs.OnCompleted();
                        }
                    });

                    // Unsubscribing releases nothing, so the browser closes only on the redirect
                    // or by the user.
                    return Disposable.Empty;
                });
            }
        }
    }
}
