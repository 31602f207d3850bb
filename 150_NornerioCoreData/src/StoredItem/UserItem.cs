/*
 * Serializable owned-item record pairing a seed with its creation and expiry times in
 * milliseconds.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem {
	[Serializable]
	public class UserItem {
		[CommField("reward/store", null, PullGroup.Basic)] public IUserItemSeed Seed;
		[CommField("entity/created-at", long.MinValue, PullGroup.Basic)] public long CreatedMs; //when player get it
		/// <summary>
		/// Both timestamps take long.MinValue as the CommField default instead of null.
		/// </summary>
		[CommField("item/expired-at", long.MinValue, PullGroup.Basic)] public long ExpiredMs;
	}
}
