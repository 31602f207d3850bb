/*
 * Item seed that adds one two-factor on/off flag, in the Private pull group, to the shared
 * AUserItemSeed fields.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.Authentication {
	public class UserAuthenticationItemSeed : AUserItemSeed {
		[CommField("two-fa/is-on", null, PullGroup.Private)] public bool IsOn;
	}
}
