/*
 * Holds a single store identity, keyed the same way as AUserItemSeed.Identity.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.UserItemSeed {
	public class StoreBinding {
		[CommField("store/identity", null, PullGroup.Basic)] public string Identity { get; set; }
	}
}
