/*
 * Serializable seed adding a Basic store id and a Public PropertyInteraction array; the avatar,
 * audio, halo, honor and match-three seeds build on it.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserSimpleItemSeed : AUserItemSeed {
		[CommField("store/id", null, PullGroup.Basic)] public string Id;
		[CommField("store/interactions", null, PullGroup.Public)] public PropertyInteraction[] Interactions;
	}
}
