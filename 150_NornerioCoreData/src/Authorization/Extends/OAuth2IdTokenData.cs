/*
 * Holds an open id and access token, bound by their CommField names, plus a channel and app type
 * that the caller sets afterwards. The bind map and the token body both take their provider and
 * open-app values from Channel and AppType. If SetChannelAndApp is never called, both requests
 * carry the names of the default enum values.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization.Extends
{
	public class OAuth2IdTokenData : IOauthData
	{
		// Result
		[CommField("openid")]
		public string OpenId;

		[CommField("access_token")]
		public string AccessToken;

		public ThirdOauthType Channel { get; private set; }

		public ThirdOauthAppType AppType { get; private set; }

		/// <summary>
		/// Returns this same instance as IOauthData, so a caller can set the channel and pass the
		/// object straight to a bind or token call.
		/// </summary>
		public IOauthData SetChannelAndApp(ThirdOauthType channel, ThirdOauthAppType appType)
		{
			Channel = channel;
			AppType = appType;
			return this;
		}

		// IBindRequest
		Dictionary<string, string> IBindRequest.BindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"token", AccessToken},
				{"openid", OpenId},
				{"provider", Channel.ToProvider()},
				{"open-app", AppType.ToServerName()}
			};
		}

		/// <summary>
		/// Unbinding sends only the provider name, which comes from Channel.
		/// </summary>
		Dictionary<string, string> IBindRequest.UnbindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"provider", Channel.ToProvider()}
			};
		}

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			return
				$"openid={Uri.EscapeDataString(OpenId)}&token={Uri.EscapeDataString(AccessToken)}&provider={Channel.ToProvider()}&open-app={AppType.ToServerName()}";
		}

		TokenRequestType ITokenRequest.Type()
		{
			return TokenRequestType.Third;
		}
	}
}
