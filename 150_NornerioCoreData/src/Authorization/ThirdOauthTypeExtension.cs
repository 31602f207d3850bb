/*
 * Gives a third-party login type its provider string, which is the enum's bind name from
 * GetBindName.
 */
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization
{
	[ExcludeFromCodeCoverage]
	public static class ThirdOauthTypeExtension
	{
		public static string ToProvider(this ThirdOauthType thirdOauthType)
		{
			return thirdOauthType.GetBindName();
		}
	}
}
