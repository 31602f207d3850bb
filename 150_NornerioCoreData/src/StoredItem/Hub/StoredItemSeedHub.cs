/*
 * Serializable hub carrying bare item seeds under the same user/items key StoredItemHub uses, but
 * in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Hub {
	[Serializable]
	public class StoredItemSeedHub : AStoredItemHub {
		[CommField("user/items", null, PullGroup.Basic)] public IUserItemSeed[] itemSeeds;
	}
}
