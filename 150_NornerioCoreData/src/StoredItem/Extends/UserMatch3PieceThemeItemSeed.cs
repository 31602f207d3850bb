/*
 * Serializable simple item seed naming a match-three piece theme, kept in the Private group.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserMatch3PieceThemeItemSeed : UserSimpleItemSeed {
		[CommField("match-three/piece-theme", null, PullGroup.Private)] public string ThemeName;
	}
}
