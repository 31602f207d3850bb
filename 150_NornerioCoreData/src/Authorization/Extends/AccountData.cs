/*
 * Holds an account name and an MD5 password value and turns them into a form-encoded post body for
 * the account token request.
 */
using System;

namespace Nornerio.CoreData.Authorization.Extends
{
	public struct AccountData : ITokenRequest
	{
		// Parameters
		public string Name;
		public string PasswordMd5;

		// ITokenRequest
		string ITokenRequest.BuildPostStr()
		{
			return $"username={Uri.EscapeDataString(Name)}&password={Uri.EscapeDataString(PasswordMd5)}";
		}

		TokenRequestType ITokenRequest.Type()
		{
			return TokenRequestType.Account;
		}
	}
}
