/*
 * Gets third-party OAuth data through a lazily created shared instance. For a channel, it takes an
 * authorization code from a per-channel configuration and exchanges it with the server for
 * IOauthData. Inside the editor, a fixed test code from the configuration replaces the real code
 * request.
 */
namespace Components.Enter
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Nornerio.CoreData.Authorization;

    public class DefaultOAuth2Oauth
    {
        private class RequestAuthCodeResult
        {
            public bool Succ;
            public string AuthCode;
            public string Error;
        }

        private class ChannelConfig
        {
            public System.Func<AppType, Task<RequestAuthCodeResult>> RequestAuthCodeDelegate;
            public string EditorTestCode;
        }

        public static DefaultOAuth2Oauth Instance
        {
            get
            {
                if (_instance != null)
                    return _instance;

                _instance = new DefaultOAuth2Oauth();
                return _instance;
            }
        }

        /// <summary>
        /// Availability follows FeatureConfig.IsAndroid alone.
        /// </summary>
        public static bool IsSupported => FeatureConfig.IsAndroid;

        private const string Tag = "#DefaultOAuth2Oauth#";

        /// <summary>
        /// Maps each channel to its code-request delegate and its editor test code; Auth indexes it
        /// directly, so a channel without an entry throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<ThirdOauthType, ChannelConfig> channelConfigs = new Dictionary<ThirdOauthType, ChannelConfig>
        {

        };

        private static DefaultOAuth2Oauth _instance;

        public async Task<IOauthData> Auth(ThirdOauthType channel)
        {
            string authCode = null;

            if (FeatureConfig.IsInEditor)
            {
                authCode = channelConfigs[channel].EditorTestCode;
            }
            else
            {
                var resultAuthCode = await channelConfigs[channel].RequestAuthCodeDelegate.Invoke(App.database.gameConfig.App.AppType);
                // A failed code request becomes an OAuth2OauthException of kind Fail whose message
                // appends the channel's error text.
                if (!resultAuthCode.Succ)
                {
                    throw new OAuth2OauthException(AuthException.Type.Fail, "账号授权失败：\n" + resultAuthCode.Error);
                }

                authCode = resultAuthCode.AuthCode;
            }

            return await ThirdServiceComm.GetOauthData(channel, authCode, App.database.gameConfig.App.AppType.ToThirdOauthAppType());
        }
    }
}
