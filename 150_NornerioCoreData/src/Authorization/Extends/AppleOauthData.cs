/*
 * Holds an Apple identity token and an optional full name. It builds the key/value maps for
 * binding and unbinding Apple as a provider, and the post body for a third-party token request.
 */
using System;
using System.Collections.Generic;

namespace Nornerio.CoreData.Authorization.Extends
{
	public struct AppleOauthData : IOauthData
	{
		// Parameters
		public string IdentityToken;
		public string FullName;

		// IBindRequest
		Dictionary<string, string> IBindRequest.BindRequestInfo()
		{
			var arg = new Dictionary<string, string>
			{
				{"token", IdentityToken},
				{"provider", ThirdOauthType.Apple.ToProvider()}
			};
			// The fullname key is added only when a name is set, so a null or empty name leaves it
			// out of the bind map.
			if (!string.IsNullOrEmpty(FullName))
			{
				arg.Add("fullname", FullName);
			}

			return arg;
		}

		Dictionary<string, string> IBindRequest.UnbindRequestInfo()
		{
			return new Dictionary<string, string>
			{
				{"provider", ThirdOauthType.Apple.ToProvider()}
			};
		}

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			// Only the token is escaped and sent here; the full name does not appear in the token
			// body.
			return $"token={Uri.EscapeDataString(IdentityToken)}&provider=apple";
		}

		TokenRequestType ITokenRequest.Type()
		{
			return TokenRequestType.Third;
		}
	}
}
