/*
 * Tests the seed's runtime type: UserAvatarItemSeed and its subclasses give true, and null gives
 * false.
 */
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.Avatar {
	public static class ExtendAvatarSeed {
		public static bool IsAvatarItem( this IUserItemSeed userItemSeed ) => userItemSeed is UserAvatarItemSeed;
	}
}
