/*
 * Item seed recording a single PokerFaceStyleType in the Public pull group, alongside the shared
 * store fields from AUserItemSeed.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle {
	public class UserPokerFaceStyleItemSeed : AUserItemSeed {
		[CommField("poker-face-style/type", null, PullGroup.Public)] public PokerFaceStyleType PokerFaceStyleType;
	}
}
