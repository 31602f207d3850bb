/*
 * Item seed holding one MahjongLayoutSize value under a Private key, on top of the shared store
 * fields from AUserItemSeed.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.MahjongLayout {
	public class UserMahjongLayoutItemSeed : AUserItemSeed {
		[CommField("mahjong/layout-size", null, PullGroup.Private)] public MahjongLayoutSize LayoutSize;
	}
}
