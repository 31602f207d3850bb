/*
 * Extension helpers over user items and their seeds: filters by seed type or StoredItemType,
 * pickers for the newest or longest-lasting item (as a whole or per group key), expiry arithmetic,
 * and limitation and binding checks. Expiry is a millisecond timestamp where any negative value
 * means the item never expires. IsPassLimination checks an item's duration, platform, game and bet
 * range. IsBindingValid and CheckValidWithoutCircularReference follow binding links between items,
 * using FindNewestItem and FindNewestItemForType to decide which item counts for each identity or
 * type.
 */
using System;
using System.Linq;
using Common;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Avatar;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Components.DataCenter;

namespace Components.UserStoreInfo
{
    /// <summary>
    /// Stateless; every sequence result is lazy LINQ, so filters and selectors run only when the
    /// caller enumerates.
    /// </summary>
    public static class ExtendUserItem
    {
        public static System.Collections.Generic.IEnumerable<T> WhereSeedTypeOf<T>(this System.Collections.Generic.IEnumerable<IUserItemSeed> source)
            where T : class, IUserItemSeed
        {
            // Keeps seeds whose runtime type is T or derives from it; nulls fail the type test and
            // are dropped.
            return source.Where(seed => seed is T).Cast<T>();
        }
        
        public static System.Collections.Generic.IEnumerable<T> WhereSeedTypeOf<T>(this System.Collections.Generic.IEnumerable<IUserItemSeed> source, StoredItemType type)
            where T : class, IUserItemSeed
        {
            // Narrows by the declared StoredItemType first, then by runtime type, so a seed must
            // satisfy both.
            return source
                .Where(seed => seed.Type == type)
                .WhereSeedTypeOf<T>();
        }
        
        public static System.Collections.Generic.IEnumerable<UserItem> WhereSeedTypeOf<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            Func<T, bool> seedFilter = null)
        {
            // T is unconstrained; the pattern test drops items whose seed is null or not a T, and
            // a null seedFilter accepts every seed that passes the type test.
            return source.Where(item => item.Seed is T seed && (seedFilter == null || seedFilter(seed)));
        }

        public static System.Collections.Generic.IEnumerable<UserItem> WhereSeedTypeOf<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            StoredItemType type,
            Func<T, bool> seedFilter = null)
        {
            // Reads item.Seed.Type directly, so every item's Seed must be non-null here, unlike
            // the overload above.
            return source
                .Where(item => item.Seed.Type == type)
                .WhereSeedTypeOf(seedFilter);
        }
        
        public static System.Collections.Generic.IEnumerable<T> SelectSeedTypeOf<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            StoredItemType type,
            Func<UserItem, bool> filter = null)
        {
            // A null filter counts as true. The cast is unchecked by type, so a seed with the
            // matching Type that is not a T throws InvalidCastException during enumeration.
            return source
                .Where(item => item.Seed.Type == type && (filter?.Invoke(item) ?? true))
                .Select(item => (T)item.Seed);
        }
        
        public static System.Collections.Generic.IEnumerable<UserItem> FindNewestItemForEachType(
            this System.Collections.Generic.IEnumerable<UserItem> source)
        {
            // Yields one item per distinct seed Type, the one with the largest CreatedMs in that
            // group.
            return source.
                GroupBy(item => item.Seed.Type, 
                    (type, items) => items.FindNewestItem());
        }
        
        public static System.Collections.Generic.IEnumerable<UserItem> FindNewestItemForEachType<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            Func<UserItem, T> keySelector)
        {
            // Same grouping as FindNewestItemForEachKey, with the key chosen by the caller.
            return source.
                GroupBy(keySelector, 
                    (type, items) => items.FindNewestItem());
        }
        
        private static UserItem FindNewestItemForType<T>(this System.Collections.Generic.IEnumerable<UserItem> source, T type, Func<UserItem, T> typeSelector)
        {
            // Calls Equals on the selector result, so the selector must not return null for any
            // item in source.
            return source
                .Where(i => typeSelector(i).Equals(type))
                .FindNewestItem();
        }

        public static System.Collections.Generic.IEnumerable<UserItem> FindNewestItemForEachKey<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            Func<UserItem, T> keySelector)
        {
            // Groups by the caller's key and yields each group's newest item.
            return source.GroupBy(keySelector, (key, items) => items.FindNewestItem());
        }

        public static System.Collections.Generic.IEnumerable<UserItem> FindLongestItemForEachKey<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            Func<UserItem, T> keySelector)
        {
            // Yields each group's item with the latest or permanent expiry, as decided by
            // FindLongestItem.
            return source.GroupBy(keySelector, (key, items) => items.FindLongestItem());
        }
        
        public static System.Collections.Generic.IEnumerable<UserItem> FindNewestItemForEachId<T>(
            this System.Collections.Generic.IEnumerable<UserItem> source,
            Func<UserItem, T> keySelector)
        {
            // Items whose key is null are not collapsed: each one passes through. Every non-null
            // key yields only its newest item. Example: keys null, null, "a", "a" give both
            // null-key items plus the newer "a" item.
            return source
                .GroupBy(keySelector)
                .SelectMany(hs =>
                {
                    return hs.Key == null ? hs : Enumerable.Repeat(hs.FindNewestItem(), 1);
                });
        }
        
        public static UserItem FindNewestItem(this System.Collections.Generic.IEnumerable<UserItem> source)
        {
            // Starts from null, skips null items and keeps the earlier item on a CreatedMs tie
            // because the test is strict. Example: CreatedMs 5, 9, 9 picks the first 9. Empty or
            // all-null input returns null.
            return source.Aggregate((UserItem)null, (agg, item) =>
            {
                return agg != null
                    ? item != null
                        ? item.CreatedMs > agg.CreatedMs
                            ? item
                            : agg
                        : agg
                    : item;
            });
        }
        
        public static UserItem FindLongestItem(this System.Collections.Generic.IEnumerable<UserItem> source)
        {
            // Picks the item that lasts longest: a permanent expiry (negative) beats any
            // timestamp, a later timestamp beats an earlier one, and equal expiry times fall back
            // to the newer CreatedMs.
            return source.Aggregate((UserItem)null, (agg, item) =>
            {
                if (agg == null)
                {
                    return item;
                }
                if (item == null)
                {
                    return agg;
                }

                var aggExpiredTime = GetExpireTime(agg);
                var itemExpiredTime = GetExpireTime(item);

                // Also covers two permanent items, since both report -1; the newer one wins.
                if (aggExpiredTime == itemExpiredTime)
                {
                    return item.CreatedMs > agg.CreatedMs
                        ? item
                        : agg;
                }

                //合并后：agg时长为永久，或者aggD>itemD
                if (aggExpiredTime < 0)
                {
                    // agg is permanent and item is not, because the equal case was handled above.
                    return agg;
                }

                //agg时长不是永久
                if (itemExpiredTime < 0)
                {
                    return item;
                }

                // On equal times this branch is not reached; <= keeps agg. Example: agg 2000, item
                // 1500 keeps agg.
                if (itemExpiredTime <= aggExpiredTime)
                {
                    return agg;
                }
                else
                {
                    return item;
                }
            });
        }
        
        public static T FindNewestItemSeed<T>(this System.Collections.Generic.IEnumerable<UserItem> source)
        {
            // Returns the newest item's seed. When no item is found the result is null, so if T is
            // a non-nullable value type the unboxing cast throws.
            return (T)(object)source.FindNewestItem()?.Seed;
        }

        public static long GetExpireTime(this UserItem item)
        {
            // An explicit ExpiredMs above zero overrides the seed's duration.
            if (item.ExpiredMs > 0)
            {
                return item.ExpiredMs;
            }

            if (item.Seed is IUserItemLimitation limitation)
            {
                // A negative duration marks the item as permanent.
                if (limitation.DurationMs < 0)
                {
                    return -1;
                }
                else
                {
                    // Example: CreatedMs 1000 and DurationMs 500 give 1500; a zero duration
                    // expires at creation.
                    return item.CreatedMs + limitation.DurationMs;
                }
            }

            // Items with neither an explicit expiry nor a limitation seed never expire.
            return -1;
        }

        public static bool IsNotExpired(this long expiredTime, long now)
        {
            if (expiredTime < 0)
            {
                return true;
            }
            // Inclusive: now equal to expiredTime still counts as not expired.
            return now <= expiredTime;
        }
        
        public static long? GetRemainTime(this long expiredTime, long now)
        {
            if (expiredTime < 0)
            {
                // null means permanent; otherwise the result turns negative once now is past
                // expiry.
                return null;
            }
            return expiredTime - now;
        }
        
#region Limitation

        /// <summary>
        /// 检查下属性是否在有效期内
        /// </summary>
        /// <param name="rawItem">属性</param>
        /// <param name="database">提供属性服务器时间和当前场景的数据中心</param>
        /// <returns></returns>
        public static bool IsValidOfLiminationCheck(this UserItem rawItem, GlobalDataCenter database)
        {
            if (database == null)
            {
                // With no data center there is no server time or scene, so the check is skipped
                // and the item is treated as valid.
                return true;
            }
            
            if (!rawItem.IsPassLimination(database.NowMsInPropSvr, database.NowUserScene))
            {
                return false;
            }

            return true;
        }

        public static bool IsBindingValid(this UserItem rawItem, System.Collections.Generic.IEnumerable<UserItem> allPassLimitationItems)
        {
            // Items whose seed has no binding, or a null binding, are valid without further
            // checks.
            if (!(rawItem.Seed is IUserItemBinding binding) || binding.Binding == null)
            {
                return true;
            }
            // Only the newest item among the already-passing items that matches the bound identity
            // is considered; if none exists the binding fails.
            var newestBindingItem = allPassLimitationItems
                .Where(i => i.IsMatch(binding.Binding))
                .FindNewestItem();
            
            if (newestBindingItem == null)
            {
                return false;
            }

            // A fresh visited set for each top-level check, shared across the recursive chain.
            var checkedItems = new System.Collections.Generic.HashSet<UserItem>();
            return newestBindingItem.CheckValidWithoutCircularReference(allPassLimitationItems, checkedItems);
        }

        private static bool CheckValidWithoutCircularReference(this UserItem rawItem, System.Collections.Generic.IEnumerable<UserItem> allItems, System.Collections.Generic.HashSet<UserItem> checkedItems)
        {
            // An item already seen means the chain has looped back; returning true ends the walk
            // instead of recursing forever, so a cycle of otherwise valid items passes.
            if (checkedItems.Contains(rawItem))
            {
                return true;
            }
            checkedItems.Add(rawItem);
            
            var key = ExtendStoredItemHub.UserItemCommonTypeSelector(rawItem);
            var newestItemForEachBetType = allItems.FindNewestItemForType(key, ExtendStoredItemHub.UserItemCommonTypeSelector);
            // Reference equality: the bound item must be the exact newest instance for its common
            // type, not just an equal one, or the binding is invalid.
            var isNewest = ReferenceEquals(rawItem, newestItemForEachBetType);
            if (!isNewest)
            {
                return false;
            }
            if (rawItem.Seed is IUserItemBinding binding
                && binding.Binding != null)
            {
                // 本身条件是绑定的，必须绑定条件也有效，且不构成循环引用。
                var newestBindingItem = allItems
                    .Where(i => i.IsMatch(binding.Binding))
                    .FindNewestItem();
                if (newestBindingItem == null)
                {
                    return false;
                }
                // Recursion follows the bound item's own binding; any failing link fails the whole
                // chain.
                if (!newestBindingItem.CheckValidWithoutCircularReference(allItems, checkedItems))
                {
                    return false;
                }
            }
            return true;
        }
        
        private static bool IsMatch(this UserItem item, StoreBinding binding)
        {
            // Matches on seed Identity alone; item.Seed must be non-null.
            return item.Seed.Identity == binding.Identity;
        }

        public static bool IsApplicable(this IUserItemSeed itemSeed, StoredAvatarGenderType genderType)
        {
            // An explicit gender list decides by itself; an empty list rejects every gender.
            if (itemSeed is IGendered gendered && gendered.ApplicableGender != null)
            {
                return gendered.ApplicableGender.Contains(genderType);
            }
        
            if (itemSeed is UserAvatarItemSeed avatarItemSeed)
            {
                // Avatar seeds without a gender list are matched by the prefix of their Id.
                return avatarItemSeed.Id.StartsWith(AvatarHelper.ToCharacterString(genderType));
            }

            return true;
        }

        public static bool IsPassLimination(this UserItem rawItem, long nowMsInPropSvr, UserScene nowUserScene)
        {
            // Seeds without limitations always pass.
            if (!(rawItem.Seed is IUserItemLimitation item))
            {
                return true;
            }
            
            // Checks run in order and stop at the first failure: duration, then platform, then
            // game and bet range only while in a game.
            if (!IsValidDuration(rawItem, nowMsInPropSvr))
            {
                return false;
            }

            if (!IsValidPlatform(item))
            {
                return false;
            }
            
            if (nowUserScene.IsInGame)
            {
                // The scene's game type is converted through its string form into a ServerGameType
                // before matching.
                if (!IsValidGame(item, Common.GameSigns.ParseServerGameType(nowUserScene.GameType.ToString())))
                {
                    return false;
                }

                var serverGameName = nowUserScene.ServerGameName;
                // With no server game name the bet range is not checked.
                if (serverGameName != null
                    && !IsValidBetRange(item, serverGameName))
                {
                    return false;
                }
            }
            
            return true;
        }
        
        private static bool IsValidDuration(this UserItem item, long svrSystemNow)
        {
            var time = item.GetExpireTime();
            // Zero or negative counts as permanent. Expiry is exclusive here: with expiry 1500 and
            // now 1500 the item fails, while IsNotExpired would accept it.
            return time <= 0 || svrSystemNow < time;
        }

        private static bool IsValidBetRange(this IUserItemLimitation item, string betName)
        {
            // A null or empty range list allows every bet.
            if (item.BetRange.IsNullOrEmpty())
            {
                return true;
            }

            foreach (var range in item.BetRange)
            {
                // Substring match against the game name: the first range contained in the name
                // passes.
                if (betName.Contains(range))
                {
                    // 当场次名称为 超级高手 时，如配置为 高手 则不允许激活
                    if (range == "高手" && betName.Contains("超级高手"))
                    {
                        // Skips only this range; later ranges in the list can still match.
                        continue;
                    }
                    return true;
                }
            }

            return false;
        }

        private static bool IsValidGame(this IUserItemLimitation item, ServerGameType gameType)
        {
            // A null or empty game list allows every game.
            if (item.Games.IsNullOrEmpty())
            {
                return true;
            }

            return item.Games.Contains(gameType);
        }

        private static bool IsValidPlatform(this IUserItemLimitation item)
        {
            // Platform rules are left entirely to FeatureConfig.
            return FeatureConfig.IsInPlatformRange(item.Platforms);
        }
        
#endregion
    }
}
