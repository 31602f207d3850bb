/*
 * Thin client for the third-party account service. Each static method builds one request object
 * addressed to the shared APIUrl and passes it to CommMiddleware.StandardRequire, returning that
 * task typed to the expected reply. The class holds no state besides that address; BindThird,
 * Phone and DefaultOAuth2Oauth call into it.
 */
namespace Components.Enter
{
    using System.Threading.Tasks;
    using Nornerio.CoreData.Authorization;
    using Nornerio.Protocol.API.OAuth;
    using Network;

    public class ThirdServiceComm
    {
        private const string APIUrl = "https://room.example/oauth";

        #region 通用第三方APP 接口
        public static Task<IOauthData> GetOauthData(ThirdOauthType type, string authCode, ThirdOauthAppType appType)
        {
            return CommMiddleware.StandardRequire<IOauthData>(new GetThirdOauthDataRequest(APIUrl, type, authCode, appType));
        }
        /// <summary>
        /// These three also pass a token with the request, and IsBindThird further names the
        /// account by username.
        /// </summary>
        public static Task<BindResult> IsBindThird(string username, ThirdOauthType type, string token)
        {
            return CommMiddleware.StandardRequire<BindResult>(new IsBindThirdRequest(APIUrl, username, type, token));
        }

        public static Task<BindResult> BindThird(string token, IBindRequest oauthData)
        {
            return CommMiddleware.StandardRequire<BindResult>(new BindThirdRequest(APIUrl, oauthData, token));
        }

        public static Task<UnbindResult> UnbindThird(string token, IBindRequest oauthData)
        {
            return CommMiddleware.StandardRequire<UnbindResult>(new UnbindThirdRequest(APIUrl, oauthData, token));
        }


        /// <summary>
        /// IsBindAccount and CreateAccountAndBind send only the bind request, with no token or
        /// username.
        /// </summary>
        public static Task<BindResult> IsBindAccount(IBindRequest bindRequest)
        {
            return CommMiddleware.StandardRequire<BindResult>(new IsBindAccountRequest(APIUrl, bindRequest));
        }


        public static Task<BindResult> CreateAccountAndBind(IBindRequest bindRequest)
        {
            return CommMiddleware.StandardRequire<BindResult>(new CreateAccountAndBindRequest(APIUrl, bindRequest));
        }

        public static Task<OauthResult> SendSmsVerifyCode(string boundPhone)
        {
            return CommMiddleware.StandardRequire<OauthResult>(new SendSmsVerifyCodeRequest(APIUrl, boundPhone));
        }

        /// <summary>
        /// Despite the parameter name, any ThirdOauthType value is forwarded unchanged.
        /// </summary>
        public static Task<ThirdOauthUrlResult> GetThirdOauthRequestUrl(ThirdOauthType weChat)
        {
            return CommMiddleware.StandardRequire<ThirdOauthUrlResult>(new GetThirdOauthRequestUrlRequest(APIUrl, weChat));
        }
        #endregion
    }
}
