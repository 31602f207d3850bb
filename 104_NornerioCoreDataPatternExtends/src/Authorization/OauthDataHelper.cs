/*
 * Turns a raw third-party sign-in response string into an IOauthData. The whole string is first
 * read as an OauthResult that reports success or an error. Only on success is the same string read
 * a second time into the channel-specific type.
 */
using System;
using Nornerio.CoreData.Authorization;
using Nornerio.CoreData.Authorization.Extends;

namespace Nornerio.CoreData.Pattern.Extends.Authorization
{
    public static class OauthDataHelper
    {
        public static IOauthData Parse(IJsonParser parser, ThirdOauthType channel, string data, ThirdOauthAppType appType = ThirdOauthAppType.Game)
        {
            var result = parser.Parse<OauthResult>(data);
            // A false Result throws a plain Exception carrying the response's own error message,
            // so no channel parsing is attempted.
            if (!result.Result)
            {
                throw new Exception(result.ErrorMessage);
            }
            switch (channel)
            {
                case ThirdOauthType.WeChat:
                    return (IOauthData) parser.Parse<WechatOauthData>(data);
                case ThirdOauthType.QQ:
                    return (IOauthData) parser.Parse<QQOauthData>(data);
                // Facebook, Apple and Google share the OAuth2IdTokenData type, and the channel and
                // appType are set on it after parsing, so appType matters only for these three.
                case ThirdOauthType.Facebook:
                    return parser.Parse<OAuth2IdTokenData>(data).SetChannelAndApp(channel, appType);
                case ThirdOauthType.Apple:
                    return parser.Parse<OAuth2IdTokenData>(data).SetChannelAndApp(channel, appType);
                case ThirdOauthType.Google:
                    return parser.Parse<OAuth2IdTokenData>(data).SetChannelAndApp(channel, appType);
                default:
                    // nameof yields the literal text "channel", not the enum value.
                    throw new NotSupportedException(nameof(channel));
            }
        }
    }
}
