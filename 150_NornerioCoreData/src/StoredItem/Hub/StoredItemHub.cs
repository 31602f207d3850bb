/*
 * Serializable hub publishing the user's owned UserItem entries in the Public pull group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Hub {
	[Serializable]
	public class StoredItemHub : AStoredItemHub {
		[CommField("user/items", null, PullGroup.Public)] public UserItem[] items;
	}
}
