/*
 * Extension methods over StoredItemHub and StoredItemSeedHub that pick out one kind of a user's
 * stored item, such as avatar, table, host room, halo, honor, game, audio, chat or storyboard
 * rights, camera or game action. Item-hub queries filter by seed type and by
 * IsValidOfLiminationCheck; the avatar query instead filters through GetValidItems, which applies
 * IsPassLimination and IsBindingValid. Many item-hub queries then reduce the matches to one item
 * per key through FindNewestItemForEachType, FindNewestItemForEachId or FindNewestItemSeed. A few
 * take the first match, the highest appearance level or the latest CreatedMs instead. Seed-hub
 * methods only filter seeds by type and never check validity. Handling of a null hub varies: some
 * methods return null, some return default, and others call GetSafeItems directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.DataCenter;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.Authentication;
using Nornerio.CoreData.StoredItem.Extends.Avatar;
using Nornerio.CoreData.StoredItem.Extends.Camera;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using Nornerio.CoreData.StoredItem.Extends.StoryboardRight;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
namespace Components.UserStoreInfo {
    public static class ExtendStoredItemHub {
        public static bool IsDirectStore(this PropertyReward reward) {
            return reward.type == PropertyRewardType.store || reward.type == PropertyRewardType.store;
        }

        /// <summary>
        /// The default genderLimit, Null, skips the gender filter.
        /// </summary>
        public static IEnumerable<UserItem> GetValidAvatarItems(this StoredItemHub info, GlobalDataCenter database,
            StoredAvatarGenderType genderLimit = default) {
            // The filter is passed to GetValidItems, so items first need to pass its time, scene
            // and binding checks. Survivors are then reduced by the key from
            // UserItemCommonTypeSelector.
            return info.GetValidItems(database,
                i => i.Seed.IsAvatarItem() && (genderLimit == StoredAvatarGenderType.Null || i.Seed.IsApplicable(genderLimit))
                ).FindNewestItemForEachType(UserItemCommonTypeSelector);
        }

        /// <summary>
        /// Gives the grouping key for avatar items. Decoration seeds key on both Type and
        /// DecorationType, so two decorations with different DecorationType values both survive the
        /// reduction. Every other seed keys on Type alone.
        /// </summary>
        public static string UserItemCommonTypeSelector(UserItem item) {
            if (item.Seed is UserAvatarDecorationItemSeed avatarDecoration) {
                return $"{item.Seed.Type}.{avatarDecoration.DecorationType}";
            }
            return item.Seed.Type.ToString();
        }

        public static IEnumerable<UserSimpleItemSeed> GetAvatarSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds()
                .Where(seed => seed.Type.IsAvatarItem())
                .WhereSeedTypeOf<UserSimpleItemSeed>();
        }

        /// <summary>
        /// FindNewestItemForEachType is called without a selector here. A selector is only supplied
        /// for avatar items.
        /// </summary>
        public static IEnumerable<UserItem> GetValidTableItems(this StoredItemHub info, GlobalDataCenter database) {
            return info.GetSafeItems()
                .Where(item => item.Seed.Type.IsTableItem() && item.IsValidOfLiminationCheck(database))
                .FindNewestItemForEachType();
        }

        public static IEnumerable<UserSimpleItemSeed> GetTableSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds()
                .Where(seed => seed.Type.IsTableItem())
                .WhereSeedTypeOf<UserSimpleItemSeed>();
        }

        public static IEnumerable<UserItem> GetValidHostRoomItems(this StoredItemHub info, GlobalDataCenter database) {
            // Avatar items are kept alongside host room items, so the per-type reduction runs over
            // both kinds together.
            return info.GetSafeItems()
                .Where(item => (item.Seed.Type.IsHostRoomItem() || item.Seed.Type.IsAvatarItem()) && item.IsValidOfLiminationCheck(database))
                .FindNewestItemForEachType();
        }

        /// <summary>
        /// Returns a single seed, not a list. The seed with the highest Appearance.Level wins. A
        /// missing Appearance, or a seed that is not a UserSimpleItemSeed, counts as level 0.
        /// Because OrderByDescending is stable, ties go to the earlier item, and no match gives
        /// null.
        /// </summary>
        public static UserSimpleItemSeed GetValidHostEffectItem(this StoredItemHub info, GlobalDataCenter db) {
            return info.GetSafeItems()
                .Where(item => item.Seed?.Type == StoredItemType.hostEffect
                               && item.IsValidOfLiminationCheck(db))
                .Select(i => i.Seed as UserSimpleItemSeed)
                .OrderByDescending(i => i?.Appearance?.Level ?? 0)
                .FirstOrDefault();
        }

        public static IEnumerable<UserItem> GetValidHaloItems(this StoredItemHub info, GlobalDataCenter database) {
            return info.GetSafeItems()
                .WhereSeedTypeOf<UserHaloItemSeed>(StoredItemType.halo)
                .Where(i => i.IsValidOfLiminationCheck(database))
                .FindNewestItemForEachId(item => (item.Seed as UserHaloItemSeed)?.Id);
        }

        public static IEnumerable<UserHaloItemSeed> GetHaloSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds()
                .WhereSeedTypeOf<UserHaloItemSeed>(StoredItemType.halo);
        }

        public static IEnumerable<UserItem> GetValidHonorItems(this StoredItemHub info, GlobalDataCenter database) {
            return info.GetSafeItems()
                .WhereSeedTypeOf<UserHonorItemSeed>(StoredItemType.honor)
                .Where(i => i.IsValidOfLiminationCheck(database))
                .FindNewestItemForEachId(i => (i.Seed as UserHonorItemSeed)?.Id);
        }
        public static IEnumerable<UserItem> GetValidHonorItemsShowingOnAvatar(this StoredItemHub info, GlobalDataCenter database){
            // A null AppearanceLevel, or a seed that is not a UserHonorItemSeed, makes the lifted
            // comparison false, so that item is dropped. For example, level 30 is kept and level
            // 31 is not.
            return info.GetValidHonorItems(database).Where(i => (i.Seed as UserHonorItemSeed)?.AppearanceLevel<=30);
        }

        public static IEnumerable<UserHonorItemSeed> GetHonorSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds()
                .WhereSeedTypeOf<UserHonorItemSeed>(StoredItemType.honor);
        }

        /// <summary>
        /// A null database skips the IsPassLimination step entirely. With a database, it is checked
        /// against NowMsInPropSvr and NowUserScene.
        /// </summary>
        private static IEnumerable<UserItem> GetValidItems(this StoredItemHub info, GlobalDataCenter database,
            Func<UserItem, bool> checker) {
            var rawUserItems = info.GetSafeItems();
            if (database != null) {
                rawUserItems = rawUserItems.Where(i => i.IsPassLimination(database.NowMsInPropSvr, database.NowUserScene));
            }
            // The list is built before the checker runs. IsBindingValid therefore sees every item
            // that passed the limination step, not only those the checker accepts.
            var userItems = rawUserItems.ToList();

            // The returned Where is deferred over the materialised list, so the checker and the
            // binding checks run on each enumeration.
            return userItems.Where(
                i => checker(i) && i.IsBindingValid(userItems)
            );
        }

        public static GameHyperlink ToGameHyperlink(this UserItem item) {
            return item.Seed.ToGameHyperlink();
        }

        /// <summary>
        /// Any seed that is not a UserGameRightItemSeed yields null rather than a link.
        /// </summary>
        public static GameHyperlink ToGameHyperlink(this IUserItemSeed userGameRightItemSeed) {
            return userGameRightItemSeed is not UserGameRightItemSeed rightSeed
                ? null
                : new GameHyperlink { gameType = rightSeed.GameType, serverName = rightSeed.ServerName };
        }

        public static IEnumerable<UserGameRightItemSeed> GetGameRightSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds().WhereSeedTypeOf<UserGameRightItemSeed>(StoredItemType.gameRight);
        }

        public static IEnumerable<UserItem> GetValidAudioRightUserItems(this StoredItemHub info,
            GlobalDataCenter db, bool hasRegion = false) {
            // Returns null here, not an empty sequence, so callers need a null check.
            if (info == null) {
                return null;
            }

            return info.GetSafeItems()
                .Where(i => i.IsValidOfLiminationCheck(db) && i.Seed.Type == StoredItemType.audioRight &&
                            ((hasRegion && (i.Seed as UserAudioRightItemSeed)?.RegionId != null)
                             || (!hasRegion && (i.Seed as UserAudioRightItemSeed)?.RegionId == null)));
        }

        public static IEnumerable<UserItem> GetValidMatch3ThemeUserItems(this StoredItemHub info,
            GlobalDataCenter db) {
            if (info == null) {
                return null;
            }

            return info.GetSafeItems()
                .Where(i => i.IsValidOfLiminationCheck(db) && i.Seed.Type == StoredItemType.match3PieceTheme);
        }

        public static StoredGameAction GetValidGameAction(this StoredItemHub info, GlobalDataCenter database,
            StoredGameActionScene scene) {
            // The null-conditional chain makes a null hub, or no matching valid item, fall through
            // to the enum's default value.
            return info?.GetSafeItems()
                .WhereSeedTypeOf<UserGameActionItemSeed>(StoredItemType.gameAction,
                    seed => seed.GameActionSceneId == scene)
                .Where(item => item.IsValidOfLiminationCheck(database))
                .FindNewestItemSeed<UserGameActionItemSeed>()?.GameActionActionId ?? default;
        }

        public static CameraType GetValidCameraType(this StoredItemHub info, GlobalDataCenter db, CameraId id) {
            // Falls back to the default CameraType when the hub is null or no valid camera item
            // matches the given CameraId.
            return info?.GetSafeItems()
                .WhereSeedTypeOf<UserCameraItemSeed>(StoredItemType.camera,
                    seed => seed.CameraId == id)
                .Where(c => c.IsValidOfLiminationCheck(db))
                .FindNewestItemSeed<UserCameraItemSeed>()?.CameraType ?? default;
        }

        public static UserItem GetValidChatRight(this StoredItemHub info, GlobalDataCenter db) {
            if (info == null) {
                return null;
            }

            // Takes the first valid chat right in hub order, with no newest-item reduction.
            return info.GetSafeItems().WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.chatRight).
                FirstOrDefault(item => item.IsValidOfLiminationCheck(db));
        }

        public static IEnumerable<UserSimpleItemSeed> GetChatRightSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds().WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.chatRight);
        }

        public static IEnumerable<UserSimpleItemSeed> GetAudioRightSeeds(this StoredItemSeedHub reward) {
            return reward.GetSafeItemSeeds().WhereSeedTypeOf<UserSimpleItemSeed>(StoredItemType.audioRight);
        }

        public static IEnumerable<UserGameAssistantItemSeed> GetValidGameAssistantItems(this StoredItemHub info,
            GlobalDataCenter db) {
            if (info == null) {
                return null;
            }

            // Projects straight to seeds, so callers lose the UserItem wrapper and its CreatedMs.
            return info.GetSafeItems()
                .SelectSeedTypeOf<UserGameAssistantItemSeed>(StoredItemType.gameAssistant,
                    item => item.IsValidOfLiminationCheck(db));
        }

        public static UserItem GetValidStoryboardRight(this StoredItemHub info,
            GlobalDataCenter db, StoryboardRightType type) {
            return info?.GetSafeItems()
                .WhereSeedTypeOf<UserStoryboardRightItemSeed>(StoredItemType.storyboardRight,
                    seed => seed.StoryboardRightType == type)
                .FirstOrDefault(item => item.IsValidOfLiminationCheck(db));
        }

        public static UserItem GetValidAuthenticationRight(this StoredItemHub info, GlobalDataCenter db) {
            // The query is deferred, so the filters run again for each of Any, Max and
            // FirstOrDefault.
            var userItems = info?.GetSafeItems().WhereSeedTypeOf<UserAuthenticationItemSeed>(
                StoredItemType.twoFactorAuthentication).Where(item => item.IsValidOfLiminationCheck(db));
            if (userItems == null || !userItems.Any()) {
                return null;
            }

            // The latest CreatedMs wins. If items share that time, the first in hub order is
            // returned.
            var maxCreateAtTime = userItems.Max(item => item.CreatedMs);
            return userItems?.FirstOrDefault(item => item.CreatedMs == maxCreateAtTime);
        }

        public static IUserItemSeed GetFirstValidStore(this StoredItemSeedHub info, StoredItemType storedItemType) {
            // No validity check is made: the first seed of the given type is returned, or null
            // when there is none.
            return info.GetSafeItemSeeds().FirstOrDefault(item => item.Type == storedItemType);
        }
        
        public static T GetNewestValidStoredItem<T>(this StoredItemHub info, GlobalDataCenter db)
            where T : IUserItemSeed {
            // Supplies a validator that accepts everything, so only the type and validity checks
            // apply.
            return info.GetNewestValidStoredItem<T>(db, i => true);
        }

        public static T GetNewestValidStoredItem<T>(this StoredItemHub info, GlobalDataCenter db, Func<T, bool> validator)
            where T : IUserItemSeed {
            if (info == null) {
                return default;
            }

            return info.GetSafeItems()
                .Where(i => i.Seed is T t && i.IsValidOfLiminationCheck(db) && validator(t))
                .FindNewestItemSeed<T>();
        }
    }
}
