/*
 * Null-tolerant readers for hub contents: each returns an empty sequence when the array is null
 * and skips null entries.
 */
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Hub {
	public static class ExtendHub {

		public static IEnumerable<IUserItemSeed> GetSafeItemSeeds( this StoredItemSeedHub reward ) =>
			reward.itemSeeds?.Where( seed => seed != null ) ?? Enumerable.Empty<IUserItemSeed>();

		/// <summary>
		/// Items are also dropped when their Seed is null; for example {null, item without seed,
		/// good item} yields only the good item.
		/// </summary>
		public static IEnumerable<UserItem> GetSafeItems( this StoredItemHub info )
			=> info.items?.Where( item => item?.Seed != null ) ?? Enumerable.Empty<UserItem>();
	}
}
