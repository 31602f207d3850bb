using System;
using System.Collections.Generic;
using System.Linq;
using Components.Avatar;
using Components.UserStoreInfo;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends.Avatar;
using Nornerio.CoreData.StoredItem.Hub;

namespace Components.DataCenter
{
    public static class AvatarHelper
    {
        public static bool IsAvatarRewardMatchGender(PropertyReward reward, StoredAvatarGenderType genderType)
        {
            // Rewards not placed straight into the store pass without a check; direct ones pass
            // only if every avatar item seed fits the gender, and one with no avatar seeds passes.
            if (!reward.IsDirectStore()) return true;
            return reward.GetSafeItemSeeds().WhereSeedTypeOf<UserAvatarItemSeed>().All(i => i.IsApplicable(genderType));
        }

        public static bool IsGenderRewardMatchGender(PropertyReward reward, StoredAvatarGenderType genderType)
        {
            // An Unknown gender on the reward places no limit on who can receive it.
            if (!reward.IsDirectStore() || reward.avatarGender == StoredAvatarGenderType.Unknown) return true;
            return reward.avatarGender == genderType;
        }

        public static bool StoredItemTimeValidationCheck(UserItem item)
        {
            // A null item counts as valid here, so callers must handle null items themselves.
            return item == null || item.IsValidOfLiminationCheck(App.database);
        }

        private static bool parseItem(UserItem item, AvatarCharacter character, AvatarCategory category, AvatarItemSet itemSet, Func<UserItem, bool> validationChecker, bool clearIfInvalid)
        {
            if (item == null) return false;

            var checker = validationChecker ?? StoredItemTimeValidationCheck;
            // When invalid, the return value equals clearIfInvalid: true means the set was reset
            // to the category default and needs saving, false means the item was skipped and the
            // set is untouched.
            if (!checker(item)) // not valid, set default
            {
                if (clearIfInvalid)
                    itemSet.SetItem(AvatarItemSet.DefaultCategoryItem(category, AvatarRuntimeManager.Load(character)));
                return clearIfInvalid;
            }

            if (!(item.Seed is UserAvatarItemSeed avatarItemSeed))
            {
                return false;
            }

            // Items for the other gender are skipped without changing the set, even though they
            // passed the time check.
            if (!avatarItemSeed.IsApplicable(character.ToGender())) return false;

            IAvatarItem avatarItem;
            var tokens = avatarItemSeed.Id.Split('.');
            // An id splitting into exactly three non-empty dot-separated parts is treated as
            // mesh+material; anything else, e.g. "a..b" or "a.b", is kept whole as an old-style
            // game object id. The first part is not used.
            if (tokens.Length != 3 || tokens.Any(string.IsNullOrEmpty)) // old style
            {
                avatarItem = new AvatarGameObjectItem
                {
                    id = avatarItemSeed.Id,
                    character = character,
                    category = category
                };
            }
            else // new style
            {
                avatarItem = new AvatarMeshItem
                {
                    character = character,
                    category = category,
                    meshId = meshInfo2meshId(tokens[1], category),
                    matId = tokens[2]
                };
            }

            itemSet.SetItem(avatarItem);
            return true;
        }

        private static string meshInfo2meshId(string meshInfo, AvatarCategory category)
        {
            // Head items are stored under the face type, so mesh names use "face" where the head
            // mesh uses "head"; e.g. "face01" becomes "head01".
            if (category == AvatarCategory.Head) return meshInfo.Replace("face", "head");
            return meshInfo;
        }

        /// <summary>
        /// Returns true if any item changed the set, including resets of expired items to defaults.
        /// </summary>
        public static bool UpdateAvatarUsingStoreData(GameBase.TSex gender, ref AvatarItemSet avatarItemSet, IEnumerable<UserItem> avatarItems,
            Func<UserItem, bool> validationChecker = null, bool clearIfInvalid = true)
        {
            // Every item is applied to this one character, so items for the other gender are
            // ignored rather than converted.
            var character = AvatarRuntime.GetCharacterBySex(gender);
            var needSave = false;
            
            foreach (var item in avatarItems)
            {
                // item.Seed is read here before parseItem checks item for null, so a null entry in
                // avatarItems fails here rather than being skipped.
                needSave |= parseItem(item, character, storeItemType2AvatarCategory(item.Seed.Type), 
                    avatarItemSet, validationChecker, clearIfInvalid);
            }

            return needSave;
        }

        private static readonly Dictionary<StoredItemType, AvatarCategory> storedTypeAvatarCategoryMap = 
            new Dictionary<StoredItemType, AvatarCategory>
        {
            { StoredItemType.hair, AvatarCategory.Hair },
            { StoredItemType.face, AvatarCategory.Head },
            { StoredItemType.upper, AvatarCategory.Cloth },
            { StoredItemType.down, AvatarCategory.Pants },
            { StoredItemType.shoes, AvatarCategory.Shoes },
            { StoredItemType.avatarDecoration, AvatarCategory.Decorations },
            { StoredItemType.avatarBodyUpper, AvatarCategory.BodyUpper },
            { StoredItemType.avatarBodyLower, AvatarCategory.BodyLower },
        };
        
        private static AvatarCategory storeItemType2AvatarCategory(StoredItemType storedItemType)
        {
            // Store types with no avatar counterpart map to Unknown instead of throwing.
            return storedTypeAvatarCategoryMap.TryGetValue(storedItemType, out var avatarCategory) ? 
                avatarCategory : AvatarCategory.Unknown;
        }

        public static StoredItemType AvatarCategory2StoredItemType(AvatarCategory avatarCategory)
        {
            // Linear scan of the map; the first matching entry wins, and None is returned for
            // categories not in the map, such as Unknown.
            foreach (var kv in storedTypeAvatarCategoryMap)
            {
                if (kv.Value == avatarCategory) return kv.Key;
            }

            return StoredItemType.None;
        }
        
        private static readonly Dictionary<StoredAvatarGenderType, string> genderToCharacterMap = new Dictionary<StoredAvatarGenderType, string>(4)
        {
            { StoredAvatarGenderType.Unknown, AvatarCharacter.Unknown.ToString() },
            { StoredAvatarGenderType.Female, AvatarCharacter.femaleGeneric.ToString() },
            { StoredAvatarGenderType.Male, AvatarCharacter.maleGeneric.ToString() }
        };

        public static string ToCharacterString(this StoredAvatarGenderType genderType)
        {
            // Throws KeyNotFoundException for a gender value not listed in the map.
            return genderToCharacterMap[genderType];
        }

        public static AvatarCharacter ToCharacter(this StoredAvatarGenderType genderType)
        {
            switch (genderType)
            {
                case StoredAvatarGenderType.Female: return AvatarCharacter.femaleGeneric;
                case StoredAvatarGenderType.Male: return AvatarCharacter.maleGeneric;
                default: return AvatarCharacter.Unknown;
            }
        }

        public static StoredAvatarGenderType ToGender(this AvatarCharacter character)
        {
            switch (character)
            {
                case AvatarCharacter.femaleGeneric: return StoredAvatarGenderType.Female;
                case AvatarCharacter.maleGeneric: return StoredAvatarGenderType.Male;
                default: return StoredAvatarGenderType.Unknown;
            }
        }
    }
}
