/*
 * Maps an app type to the name the server expects by returning the enum's bind name from
 * GetBindName.
 */
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization
{
	[ExcludeFromCodeCoverage]
	public static class ThirdOauthAppTypeExtension
	{
		public static string ToServerName(this ThirdOauthAppType thirdOauthAppType)
		{
			return thirdOauthAppType.GetBindName();
		}
	}
}
