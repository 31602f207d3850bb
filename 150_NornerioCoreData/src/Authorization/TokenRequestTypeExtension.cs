/*
 * Picks the server path for a token request: account logins go to auth and third-party logins go
 * to auth-3rd.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.Authorization
{
	[ExcludeFromCodeCoverage]
	public static class TokenRequestTypeExtension
	{
		public static string ToUriPath(this TokenRequestType type)
		{
			switch (type)
			{
				case TokenRequestType.Account:
					return "auth";
				case TokenRequestType.Third:
					return "auth-3rd";
				default:
					// Any other value, including an undefined cast number, throws with the message
					// "type".
					throw new NotSupportedException(nameof(type));
			}
		}
	}
}
