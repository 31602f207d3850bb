/*
 * Static helpers that sort StoredItemType values into groups by checking them against fixed lists
 * of enum members, and list every declared member.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Nornerio.CoreData.StoredItem {
	public static class ExtendStoredItemType {
		/// <summary>
		/// Wraps the array Enum.GetValues returns in a lazy Cast, so callers get typed values
		/// without a separate list being built.
		/// </summary>
		public static IEnumerable<StoredItemType> GetAllStoredItemTypes() => Enum.GetValues(typeof(StoredItemType)).Cast<StoredItemType>();

		/// <summary>
		/// Host room items are every table item plus room theme, skybox, countdown timer, mahjong
		/// theme, zipai card theme and audio right; for example tableEdgeImg is true here through
		/// IsTableItem.
		/// </summary>
		public static bool IsHostRoomItem(this StoredItemType type) => type.IsTableItem() || type == StoredItemType.roomTheme || type == StoredItemType.roomSkybox ||
			type == StoredItemType.countdownTimer || type == StoredItemType.mahjongTheme || type == StoredItemType.ziPaiCardTheme ||
			type == StoredItemType.audioRight;

		/// <summary>
		/// Exactly five members count as table items: the top and edge mat and image entries, and
		/// tableAtmosphere.
		/// </summary>
		public static bool IsTableItem(this StoredItemType type) => type == StoredItemType.tableTopMat || type == StoredItemType.tableTopImg || type == StoredItemType.tableEdgeMat
			|| type == StoredItemType.tableEdgeImg || type == StoredItemType.tableAtmosphere;

		/// <summary>
		/// Checks a fixed list of eight avatar and clothing members, whereas the seed-based
		/// IsAvatarItem tests the seed's runtime type instead.
		/// </summary>
		[Obsolete("using IUserItemSeed.IsAvatarItem instead.")]
		[ExcludeFromCodeCoverage]
		public static bool IsAvatarItem(this StoredItemType type) => type == StoredItemType.avatarHair || type == StoredItemType.avatarFace || type == StoredItemType.clothesUpper ||
			type == StoredItemType.clothesLower || type == StoredItemType.avatarDecoration || type == StoredItemType.avatarBodyUpper ||
			type == StoredItemType.avatarBodyLower || type == StoredItemType.clothesShoes;
	}
}
