/*
 * Item seed naming a zipai card theme by string in the Public pull group, parallel to the mahjong
 * theme seed.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends {
	public class UserZiPaiCardThemeItemSeed : AUserItemSeed {
		[CommField("zipai-card/theme", null, PullGroup.Public)] public string ThemeName;
	}
}
