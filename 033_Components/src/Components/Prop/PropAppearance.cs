/*
 * Extension methods that derive a display appearance for props and rewards. A prop with no body
 * borrows the body of its reward with the highest sortIndex. A body carrying the special marker is
 * replaced using the prop's afterUse hyperlink. A reward with no body either copies the body, show
 * tags and level of its seed prop (store rewards with a seed) or gets a body key chosen from its
 * type. Store rewards are resolved through their item seeds to type-specific keys. Each method
 * writes to the appearance object read from Appearance and returns that same object.
 */
using System.Linq;
using Nornerio.Bamboo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Extends.GameAssistant;
using Nornerio.CoreData.StoredItem.Extends.PokerFaceStyle;
using Nornerio.CoreData.StoredItem.Extends.StoryboardRight;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Components.Prop
{
    public static class PropAppearance
    {
        /// <summary>
        /// 构建奖励外观（用于界面展示）
        /// </summary>
        public static PropertyAppearance GetOrBuildAppearance(this Property prop)
        {
            var appr = prop.Appearance;
            // A null body triggers the reward-based build. If there are no rewards, FirstOrDefault
            // yields null and OverrideBody leaves the appearance unchanged.
            if (appr.Body == null)
            {
                // name没变时，build不会刷新记录，这时寻找子项。
                return appr.OverrideBody(prop.rewards.OrderByDescending(r => r.sortIndex).FirstOrDefault()?.GetOrBuildAppearance());
            }
            else // 特殊标记
            {
                // String == compares by value, so any body equal to the marker text is replaced.
                if (appr.Body == SpecialAppr.FromAfterUse)
                {
                    // Body becomes null unless afterUse is a GameHyperlink.
                    appr.Body = GetApprFromHyperlink(prop.afterUse);
                }

                return appr;
            }
        }

        public static string GetApprFromHyperlink(Nornerio.CoreData.Hyperlink.IHyperlink hyperlink)
        {
            // Only a GameHyperlink leaves the switch and reaches the return below; every other
            // value, null included, gives null.
            switch (hyperlink)
            {
                case GameHyperlink _:
                    break;
                default:
                    return null;
            }

            return "GameHyperlink";
        }

        /// <summary>
        /// 构建奖励外观（用于界面展示）
        /// </summary>
        public static PropertyAppearance GetOrBuildAppearance(this PropertyReward reward)
        {
            var appr = reward.Appearance;
            // Unlike the prop version, an empty string also counts as a missing body here.
            if (string.IsNullOrEmpty(appr.Body))
            {
                // 当 prop 类型是道具时，展示内部道具。
                if (reward.type == PropertyRewardType.store && reward.seed != null)
                {
                    var content = reward.seed.GetOrBuildAppearance();

                    // The seed's body and image URL are copied first, then its show tags and
                    // level. A null seed appearance leaves the reward's values in place.
                    return appr.OverrideBody(content).OverrideShowTagsAndLevel(content); // 如果内部道具值不为空，需要覆盖。
                }

                // Covers store rewards without a seed and every other type; types not listed give
                // a null body.
                appr.Body = reward.BuildAppearanceByRewardContent();
            }

            return appr;
        }

        // 通过奖励类型来构建最基础的外观
        private static string BuildAppearanceByRewardContent(this PropertyReward reward)
        {
            switch (reward.type)
            {
                case PropertyRewardType.goods:
                    return "goods";
                case PropertyRewardType.telephoneCharge:
                    return "telephoneCharge";
                case PropertyRewardType.task:
                    return "task";
                case PropertyRewardType.lottery:
                    return "dice";
                case PropertyRewardType.signIn:
                    return "sign";
                case PropertyRewardType.gem:
                    return "gem1";
                case PropertyRewardType.redPacket:
                    return "redPacket";
                case PropertyRewardType.store:
                    // The reward is passed where a StoredItemSeedHub is expected, so its honor,
                    // gender and item seed data decide the key.
                    return GetStoreAppr(reward);
                case PropertyRewardType.nickName:
                    return "nickName";
                case PropertyRewardType.experience:
                    return "JingYanDaoJu";
                default:
                    return null;
            }

        }



        /// <summary>
        /// Checks run in order: positive honor experience wins, then a male or female avatar
        /// gender, then the first item seed that yields a non-null key; if none does, the result is
        /// null.
        /// </summary>
        public static string GetStoreAppr(StoredItemSeedHub reward)
        {
            if (reward != null)
            {
                if (reward.honorExperience > 0)
                {
                    return "RongYuJingYan";
                }

                switch (reward.avatarGender)
                {
                    case Nornerio.CoreData.StoredItem.Basic.StoredAvatarGenderType.Male:
                        return "avatarGenderMale";
                    case Nornerio.CoreData.StoredItem.Basic.StoredAvatarGenderType.Female:
                        return "avatarGenderFemale";
                }
            }

            return reward.GetSafeItemSeeds().Select(DetectStoredItemAppr).FirstOrDefault(i => i != null);
        }

        private static string DetectStoredItemAppr(IUserItemSeed seed)
        {
            if (seed == null) return null;
            // Any seed with its own non-null Appearance gets the custom key before its type is
            // looked at.
            if (seed is AUserItemSeed { Appearance: { } }) return "stored-item-custom";

            switch (seed.Type)
            {
                case StoredItemType.tableTopMat:
                    return "ZhuoMianCaiLiao";
                case StoredItemType.tableTopImg:
                    return "ZhuoMianHuaWen";
                case StoredItemType.tableEdgeMat:
                case StoredItemType.tableEdgeImg:
                    return "ZhuoKuangCaiLiao";
                case StoredItemType.tableAtmosphere:
                    return "bottle";
                case StoredItemType.Null:
                    // Seeds of the Null type use the simple seed's Id directly as the key, or null
                    // when the seed is not a UserSimpleItemSeed.
                    return (seed as UserSimpleItemSeed)?.Id;
                case StoredItemType.roomTheme:
                    return "themePhotoFrame";
                case StoredItemType.avatarFace:
                    return "avatarFace";
                case StoredItemType.avatarDecoration:
                    return "avatarBox";
                case StoredItemType.halo:
                    // The as casts give null for a seed of an unexpected class, and each helper
                    // handles a null argument.
                    return GetHaloAppearance(seed as UserHaloItemSeed);
                case StoredItemType.gameAction:
                    return GetGameActionAppearance(seed as UserGameActionItemSeed);
                case StoredItemType.honor:
                    return GetHonorAppearance(seed as UserHonorItemSeed);
                case StoredItemType.gameRight:
                    return "gameKey";
                case StoredItemType.chatRight:
                    return "Letter";
                case StoredItemType.mahjongTheme:
                    return "mahjong-theme";
                case StoredItemType.audioRight:
                    return "audioRight";
                case StoredItemType.match3PieceTheme:
                    return "match-three-piece-theme";
                case StoredItemType.ziPaiCardTheme:
                    return "zipai-card-theme";
                case StoredItemType.homeCourt:
                    return "home-court";
                case StoredItemType.gameAssistant:
                    return GetGameAssistantAppearance(seed as UserGameAssistantItemSeed);
                case StoredItemType.storyboardRight:
                {
                    return GetStoryboardAppearance(seed as UserStoryboardRightItemSeed);
                }
                case StoredItemType.pokerFaceStyle:
                    return GetPokerFaceStyleAppearance(seed as UserPokerFaceStyleItemSeed);
            }

            return null;
        }

        private static string GetGameActionAppearance(UserGameActionItemSeed seed)
        {
            if (seed == null) return null;
            // Example: scene id 3 and action id 7 give "3.7".
            return $"{seed.GameActionSceneId}.{seed.GameActionActionId}";
        }

        private static string GetGameAssistantAppearance(UserGameAssistantItemSeed seed)
        {
            if (seed == null) return null;
            return seed.Feature.ToString().ToEdnStyleString();
        }

        private static string GetPokerFaceStyleAppearance(UserPokerFaceStyleItemSeed seed)
        {
            // A null seed switches on null and hits default, giving null; both landscape styles
            // share one key.
            switch (seed?.PokerFaceStyleType)
            {
                case PokerFaceStyleType.Landscape:
                    return $"poker-face-style.landscape";
                case PokerFaceStyleType.LandscapeDynamic:
                    return $"poker-face-style.landscape";
                case PokerFaceStyleType.Default:
                    return $"poker-face-style.default";
                default:
                    return null;
            }
        }

        private static string GetStoryboardAppearance(UserStoryboardRightItemSeed seed)
        {
            if (seed?.StoryboardRightType == StoryboardRightType.MjAskCard)
            {
                return "daoju-majiang-effects";
            }

            return null;
        }

        private static string GetHaloAppearance(UserHaloItemSeed userHaloItemSeed)
        {
            // Unlisted or null halo types fall through to the same gold key as Yellow.
            switch (userHaloItemSeed?.HaloUiType)
            {
                case Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType.Yellow:
                    return $"Halo_waiguan_dasheng_jin";
                case Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType.Blue:
                    return "halo-blue";
                case Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType.Black:
                    return "halo-black";
                case Nornerio.CoreData.StoredItem.Extends.Halo.HaloUIType.Red:
                    return "halo-red";
            }

            return $"Halo_waiguan_dasheng_jin";
        }

        private static string GetHonorAppearance(UserHonorItemSeed seed)
        {
            var settingType = "honor";
            if (seed == null) return settingType;
            // Uses the level on the seed's own appearance when that is non-null, otherwise
            // AppearanceLevel.
            var level = seed.Appearance?.Level ?? seed.AppearanceLevel;
            // Cases are checked in order, so each covers the range above the previous bound.
            // Examples: 0 or below gives "honor", 3 gives "honor2", 12 gives "honor4", 33 gives
            // "honor-closing", 58 gives "medal-gold", and 70 gives "medal-wood".
            switch (level)
            {
                case <= 0:
                    break;
                case <= 4:
                    settingType += "2";
                    break;
                case <= 10:
                    settingType += "3";
                    break;
                case <= 15:
                    settingType += "4";
                    break;
                case <= 20:
                    settingType += "5";
                    break;
                case <= 25:
                    settingType += "6";
                    break;
                case <= 30:
                    settingType += "7";
                    break;
                case <= 35:
                    settingType += "-closing";
                    break;
                case <= 40:
                    settingType += "-competition";
                    break;
                case <= 45:
                    settingType += "-friend";
                    break;
                case <= 50:
                    settingType += "-like";
                    break;
                case <= 55:
                    settingType += "-table";
                    break;
                case <= 60:
                    settingType = "medal-gold";
                    break;
                case <= 65:
                    settingType = "medal-silver";
                    break;
                default:
                    settingType = "medal-wood";
                    break;
            }

            return settingType;
        }

        /// <summary>
        /// Copies only the body and its image URL; a null source leaves appr untouched.
        /// </summary>
        private static PropertyAppearance OverrideBody(this PropertyAppearance appr, PropertyAppearance source)
        {
            if (source != null)
            {
                appr.Body = source.Body;
                appr.BodyImageUrl = source.BodyImageUrl;
            }

            return appr;
        }

        private static PropertyAppearance OverrideShowTagsAndLevel(this PropertyAppearance appr,
            PropertyAppearance source)
        {
            if (source != null)
            {
                // Writes the backing field directly with the source's ShowTags value.
                appr._showTags = source.ShowTags;
                appr.Level = source.Level;
            }

            return appr;
        }

        private class SpecialAppr
        {
            /// <summary>
            /// Marker body value that GetOrBuildAppearance for a Property replaces using the prop's
            /// afterUse hyperlink.
            /// </summary>
            public const string FromAfterUse = "appearance.body/from-after-use";
        }
    }
}
