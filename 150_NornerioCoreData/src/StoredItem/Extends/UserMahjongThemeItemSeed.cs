/*
 * Item seed naming a mahjong theme by string, in the Public pull group.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends {
	public class UserMahjongThemeItemSeed : AUserItemSeed {
		[CommField("mahjong/theme", null, PullGroup.Public)] public string ThemeName;
	}
}
