/*
 * Holds a QQ open id and access token, bound by their CommField names, and an optional app type.
 * It builds bind and unbind maps and a third-party token body. The app's server name is added to
 * the bind map and the token body only when an app type is given.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization.Extends
{
	public struct QQOauthData : IOauthData
	{
		// Parameters
		[CommField("openid")]
		public string OpenId;

		[CommField("access_token")]
		public string AccessToken;

		public ThirdOauthAppType? OpenApp;
		
		// IBindRequest
		Dictionary<string, string> IBindRequest.BindRequestInfo()
		{
			var arg = new Dictionary<string, string>
			{
				{"token", AccessToken},
				{"openid", OpenId},
				{"provider", ThirdOauthType.QQ.ToProvider()}
			};
			// When OpenApp is unset, no open-app key is added, so the server gets only token,
			// openid and provider.
			if (OpenApp.HasValue)
			{
				arg.Add("open-app", OpenApp?.ToServerName());
			}

			return arg;
		}

		Dictionary<string, string> IBindRequest.UnbindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"provider", ThirdOauthType.QQ.ToProvider()}
			};
		}

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			var arg =
				$"openid={Uri.EscapeDataString(OpenId)}&token={Uri.EscapeDataString(AccessToken)}&provider={ThirdOauthType.QQ.ToProvider()}";
			if (OpenApp.HasValue)
			{
				// Example: with OpenApp set, the body becomes
				// openid=…&token=…&provider=…&open-app=<server name>. Without it, the string ends
				// at provider.
				arg = $"{arg}&open-app={OpenApp?.ToServerName()}";
			}
			return arg;
		}

		TokenRequestType ITokenRequest.Type()
		{
			return TokenRequestType.Third;
		}
	}
}
