/*
 * Abstract base for item hubs, holding avatar gender, honor experience and per-game score records;
 * StoredItemHub and StoredItemSeedHub add the item arrays.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Basic;
using System;

namespace Nornerio.CoreData.StoredItem.Hub {
	public abstract class AStoredItemHub {
		/// <summary>
		/// NonSerialized keeps these three fields out of binary serialization, although they still
		/// carry CommField keys.
		/// </summary>
		[NonSerialized] [CommField("user/avatar-gender", null, PullGroup.Basic)] public StoredAvatarGenderType avatarGender;
		[NonSerialized] [CommField("user/honor-experience", null, PullGroup.Basic)] public long honorExperience;
		[NonSerialized] [CommField("user/games", null, PullGroup.Private)] public GameStoredItem[] gameStoredItem;
	}
}
