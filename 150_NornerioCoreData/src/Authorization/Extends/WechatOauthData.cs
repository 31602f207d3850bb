/*
 * Holds the WeChat open id, union id and access token, bound by their CommField names, plus an
 * optional app type. It turns these into bind and unbind maps and a third-party token body, and it
 * adds open-app only when an app type is given.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization.Extends
{
	public struct WechatOauthData : IOauthData
	{
		// Result
		[CommField("openid")]
		public string OpenId;

		[CommField("unionid")]
		public string UnionId;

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
				{"unionid", UnionId},
				{"provider", ThirdOauthType.WeChat.ToProvider()}
			};
			// The bind map sends the union id and provider as well. It carries open-app only when
			// OpenApp has a value.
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
				{"provider", ThirdOauthType.WeChat.ToProvider()}
			};
		}

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			// The body carries openid, token and unionid and no provider key. All three values go
			// through Uri.EscapeDataString, which throws on null, so each must be set.
			var arg =
				$"openid={Uri.EscapeDataString(OpenId)}&token={Uri.EscapeDataString(AccessToken)}&unionid={Uri.EscapeDataString(UnionId)}";
			if (OpenApp.HasValue)
			{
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
