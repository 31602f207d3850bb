/*
 * Avatar seed that adds a decoration type string and, for IUserItemBinding, a StoreBinding whose
 * Identity uses the same key as seed identities; both are Public properties.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.Avatar {
	public class UserAvatarDecorationItemSeed : UserAvatarItemSeed , IUserItemBinding {
		[CommField("avatar-decoration/type", null, PullGroup.Public)] public string DecorationType { get ; set; }
		[CommField("store/binding", null, PullGroup.Public)] public StoreBinding Binding { get; set; }

    }
}
