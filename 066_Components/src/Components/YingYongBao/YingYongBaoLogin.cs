/*
 * Runs a WeChat login through YingYongBaoService. Any status other than success becomes an
 * AuthException error. The returned access token and openid are then sent to the WeChat userinfo
 * endpoint to read the unionid, and the result is emitted as WechatOauthData. Each step is chained
 * as an observable, and the SDK task's result is moved to the main thread before it is checked.
 */
using Nornerio.CoreData.Authorization.Extends;
using System;
using System.IO;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Components.YingYongBao {
    public class YingYongBaoLogin {
        /// <summary>
        /// Emits one WechatOauthData or an error. It passes platform 2 to Login, which is the only
        /// platform value UserLoginResult.PlatformToOauthType accepts.
        /// </summary>
        public static IObservable<WechatOauthData> AuthWX() {
            return  GetYingYongBaoWechatUserLoginResult(2)
                .ToObservable()
                .ObserveOnMainThread()
                .ContinueWith(result => { return CheckYingYongBaoLoginResult(result); })
                .ContinueWith(result => { return GetYingYongBaoAuthData(result); });
        }

        private static async Task<YingYongBaoService.UserLoginResult> GetYingYongBaoWechatUserLoginResult(int platform) {
            return await YingYongBaoService.Login(platform);
        }

        /// <summary>
        /// Succeed passes the result on and completes. Fail and Unknown become Type.Fail errors,
        /// and Cancel becomes Type.UserCancel. NeedRegisterRealName becomes Type.Fail with a notice
        /// that every user must finish real-name verification with valid identity details before
        /// logging in. A status cast to any other value emits nothing and never completes.
        /// </summary>
        private static IObservable<YingYongBaoService.UserLoginResult> CheckYingYongBaoLoginResult(YingYongBaoService.UserLoginResult result) {
            return Observable.Create<YingYongBaoService.UserLoginResult>(obs => {    
	            switch (result.status) {
		            case YingYongBaoService.ActionStatus.Succeed:
                        obs.OnNext(result);
                        obs.OnCompleted();
			            break;
		            case YingYongBaoService.ActionStatus.Fail:
                        obs.OnError(new Components.Enter.AuthException(Components.Enter.AuthException.Type.Fail, "获取授权失败"));
			            break;
		            case YingYongBaoService.ActionStatus.Cancel:
                        obs.OnError(new Components.Enter.AuthException(Components.Enter.AuthException.Type.UserCancel, "用户取消授权"));
			            break;
		            case YingYongBaoService.ActionStatus.NeedRegisterRealName:
                        obs.OnError(new Components.Enter.AuthException(Components.Enter.AuthException.Type.Fail, $"根据国家相关通知要求，所有用户必须使用真实有效身份信息完成实名认证，再登录进行游戏。"));
			            break;
		            case YingYongBaoService.ActionStatus.Unknown:
                        obs.OnError(new Components.Enter.AuthException(Components.Enter.AuthException.Type.Fail, "获取授权失败"));
                        break;
	            }           

                // The observer is signalled synchronously inside Create, so there is nothing to
                // cancel.
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// Builds the userinfo request from the token and openid, parses the JSON reply into
        /// UnionIdRespData and takes only its unionid. OpenId and AccessToken come from the login
        /// result. OpenApp is LtddzYingYongBao when FeatureConfig.AppType is LTDDZ, and
        /// NornerioYingYongBao otherwise.
        /// </summary>
        private static IObservable<WechatOauthData> GetYingYongBaoAuthData(YingYongBaoService.UserLoginResult result) {
            //设置url
            string url = "https://api.weixin.qq.com/sns/userinfo?access_token=" + result.accessToken + "&openid=" + result.openid ;
            return GameBase.Http.ObservableHttp.GetJson(url)
                .Select(Components.Parsers.Json.JsonSmartParser.Parse<UnionIdRespData>)
                .Select(resp => {
                    return new Nornerio.CoreData.Authorization.Extends.WechatOauthData() {
                                          OpenId = result.openid,
                                          UnionId = resp.unionid,
                                          AccessToken = result.accessToken,
                                          OpenApp = (FeatureConfig.AppType == AppType.LTDDZ) ? 
                                              Nornerio.CoreData.Authorization.ThirdOauthAppType.LtddzYingYongBao : Nornerio.CoreData.Authorization.ThirdOauthAppType.NornerioYingYongBao};
                });
        }
    }
    /// <summary>
    /// Shape of the userinfo reply parsed in GetYingYongBaoAuthData; only unionid is read.
    /// </summary>
    public class UnionIdRespData {
        public string openid;
        public string nickname;
        public int sex;
        public string province;
        public string city;
        public string country;
        public string headimgurl;
        public string[] privilege;
        public string unionid;
    }
}
