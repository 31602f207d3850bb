/*
 * Assembles Edn selections for props, seeds, rewards, recycle settings and prop types, as vectors
 * of attribute names plus maps into nested selections. Reward and seed selections call each other,
 * and a level counter that drops on each reward-to-seed step keeps that recursion finite. The
 * WhenUse and WhenRecycle builders inspect an existing Property's rewards and add only the nested
 * parts those rewards can need, such as child props, lottery results and red-packet receivers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern.Extends.Hyperlink;
using Nornerio.CoreData.Pattern.Extends.StoredItem;
using Nornerio.CoreData.Pattern.Extends.User;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Zalnotia;


namespace Nornerio.CoreData.Pattern.Extends.Prop
{
    public static class PropPullPattern
    {
        /// <summary>
        /// pullOwnerInfo picks the full user prop-info selection for prop/owner; the default false
        /// uses the simple-owner variant. Rewards here use one seed level with both lottery prizes
        /// and select options.
        /// </summary>
        public static Edn.EVector PropertyAllKeysToPull(bool pullOwnerInfo = false)
        {
            return (Edn.EVector) EdnHelper.Vector(EdnHelper.UnpackVec(
                EdnHelper.GeneratePullStrForSimpleFields<Property>(),
                EdnHelper.KwMap("prop/seed", EdnHelper.KwVector("seed/id")),
                EdnHelper.KwMap("prop/after-use", EdnHelper.GeneratePullStr<IHyperlink>(false)),
                EdnHelper.KwMap("prop/category", PropertyCategoryAllKeysToPull()),
                EdnHelper.KwMap("prop/types", PropTypeAllKeysToPull()),
                EdnHelper.KwMap("prop/owner", pullOwnerInfo ? UserPullPattern.UserPropInfoAllKeysToPull() : UserPullPattern.UserPropInfoAllKeysToPullAsSimpleOwner()),
                EdnHelper.KwMap("prop/rewards", PropertyRewardAllKeysToPull(hasRewardSelect: true)),
                EdnHelper.KwMap("prop/recycle", PropertyRecycleAllKeysToPull()),
                EdnHelper.KwMap("prop/task", EdnHelper.GeneratePullStr<PropertyTask>(false)),
                EdnHelper.KwMap("prop/appearance", EdnHelper.GeneratePullStr<PropertyAppearance>(false)),
                EdnHelper.KwMap("prop/limit", EdnHelper.GeneratePullStr<PropertyLimit>(false)),
                EdnHelper.KwMap("prop/interactions", EdnHelper.GeneratePullStr<PropertyInteraction>(false))
            ));
        }

        public static Edn PropertyNewInfoKeysToPullWhenUse(Property prop)
        {
            // These Any calls throw ArgumentNullException if rewards is null or, for a lottery
            // reward, if lotteryPrizes or a prize's rewards is null.
            var hasLottery = prop.rewards.Any(r => r.type == PropertyRewardType.lottery);

            // A seed counts whether it is a direct reward or sits inside a lottery prize. For
            // example, a single lottery reward whose prize gives a seed sets both hasSeed and
            // hasLottery.
            var hasSeed = prop.rewards.Any(r => r.type == PropertyRewardType.seed) ||
                          HasSeedReward(prop.rewards);

            var hasRedPacket = prop.rewards.Any(r => r.type == PropertyRewardType.redPacket || (r.type == PropertyRewardType.lottery && r.lotteryPrizes.Any(p => p.rewards.Any(pr => pr.type == PropertyRewardType.redPacket))));
            
            return PropertyNewInfoKeysToPull(hasSeed,hasLottery,hasRedPacket);
        }
        
        /// <summary>
        /// The result always holds prop/id, prop/status, prop/name, prop/former-owners and the full
        /// prop/owner selection; each optional part is passed as null when its flag is false.
        /// </summary>
        private static Edn PropertyNewInfoKeysToPull(bool hasSeed,bool hasLottery,bool hasRedPacket,bool pullPropRewards = true)
        {
            // Only reward types and each reward seed's id and name are fetched here, not the full
            // reward selection.
            var propRewards = EdnHelper.Map(
                EdnHelper.KwPair("prop/rewards", EdnHelper.Vector(
                    EdnHelper.ParseKw("reward/type"),
                    EdnHelper.KwMap("reward/seed", EdnHelper.KwVector("seed/id","prop/name"))
                ))
            );
            
            // With a seed among the rewards, lottery results use reward level 2, so each result's
            // seed comes with full keys and one more level of rewards. Without a seed, level 1
            // gives only the seed's simple fields and appearance.
            return EdnHelper.KwVector(new[] {"prop/id","prop/status","prop/name","prop/former-owners"}, new[]
            {
                EdnHelper.Map(EdnHelper.KwPair("prop/owner",UserPullPattern.UserPropInfoAllKeysToPull())),
                pullPropRewards ? propRewards : null,
                hasSeed ? Zalnotia.Edn.MapOf(Tuple.Create(EdnHelper.ParseKw("prop/children"), (Edn) PropertyAllKeysToPull())) : null,
                hasLottery ? EdnHelper.KwMap("lottery/rewards", PropertyRewardAllKeysToPull(hasSeed ? 2 : 1,false,true)) : null,
                hasRedPacket ? EdnHelper.KwMap("prop/red-pack-receiver", RedPacketReceiverAllKeysToPull()) : null,
            });
        }

        /// <summary>
        /// propRecycle and its rewards must be non-null; red packets are never pulled and
        /// prop/rewards is left out here.
        /// </summary>
        public static Edn PropertyNewInfoKeysToPullWhenRecycle(Property prop)
        {
            var hasSeed = prop.propRecycle.rewards.Any(r => r.type == PropertyRewardType.seed) ||
                          HasSeedReward(prop.propRecycle.rewards);
            var hasLottery = prop.propRecycle.rewards.Any(r => r.type == PropertyRewardType.lottery);
            
            return PropertyNewInfoKeysToPull(hasSeed,hasLottery,false,false);
        }
        
        /// <summary>
        /// Only one level of lottery prizes is checked, and an empty array gives false.
        /// </summary>
        public static bool HasSeedReward(PropertyReward[] rewards)
        {
            return rewards.Any(r => r.type == PropertyRewardType.seed ||
                                    (r.type == PropertyRewardType.lottery && r.lotteryPrizes.Any(p =>
                                        p.rewards.Any(pr => pr.type == PropertyRewardType.seed))));
        }

        [ExcludeFromCodeCoverage]
        public static Edn PropertyCategoryAllKeysToPull()
        {
            return EdnHelper.KwVector("category/id", "category/own-limit");
        }

        public static Edn PropertyRecycleAllKeysToPull()
        {
            return EdnHelper.Vector(
                EdnHelper.ToKw("recycle/enable?"),
                EdnHelper.KwMap("recycle/rewards", PropertyRewardAllKeysToPull(hasLotteryPrize: true, hasRewardSelect: true))
            );
        }

        [ExcludeFromCodeCoverage]
        public static Edn RedPacketReceiverAllKeysToPull()
        {
            return EdnHelper.GeneratePullStr<RedPacketReceiver>(false);
        }

        public static Edn PropTypeAllKeysToPull()
        {
            return (Edn.EVector) EdnHelper.Vector(EdnHelper.UnpackVec(EdnHelper.GeneratePullStrForSimpleFields<PropType>(),
                EdnHelper.KwMap("type/top-when-match", EdnHelper.GeneratePullStr<IHyperlink>(true))));
        }

        /// <summary>
        /// Level 0 or below is the base case: only seed fields, appearance and a few display
        /// attributes, with no rewards, so nesting stops. Above 0, rewards recurse at the same
        /// level and hand level - 1 to their seeds.
        /// </summary>
        public static Edn.EVector PropertySeedAllKeysToPull(int seedNestedLevel = 1)
        {
            if (seedNestedLevel <= 0)
            {
                return (Edn.EVector) EdnHelper.Vector(EdnHelper.UnpackVec(EdnHelper.GeneratePullStrForSimpleFields<PropertySeed>(),
                    EdnHelper.KwMap("prop/appearance", EdnHelper.GeneratePullStr<PropertyAppearance>(false)),
                    EdnHelper.KwVector("prop/appr", "prop/color", "prop/appearance-level", "prop/name")));
            }

            return (Edn.EVector) EdnHelper.Vector(EdnHelper.UnpackVec(
                EdnHelper.GeneratePullStrForSimpleFields<Property>(),
                EdnHelper.GeneratePullStrForSimpleFields<PropertySeed>(),
                EdnHelper.KwMap("prop/category", PropertyCategoryAllKeysToPull()),
                EdnHelper.KwMap("prop/types", PropTypeAllKeysToPull()),
                EdnHelper.KwMap("prop/rewards", PropertyRewardAllKeysToPull(seedNestedLevel, hasLotteryPrize: true, hasRewardSelect: true)),
                EdnHelper.KwMap("prop/task", EdnHelper.GeneratePullStr<PropertyTask>(false)),
                EdnHelper.KwMap("prop/appearance", EdnHelper.GeneratePullStr<PropertyAppearance>(false)),
                EdnHelper.KwMap("prop/after-use", EdnHelper.GeneratePullStr<IHyperlink>(false)),
                EdnHelper.KwMap("prop/limit", EdnHelper.GeneratePullStr<PropertyLimit>(false)),
                EdnHelper.KwMap("seed/buy-appearance", EdnHelper.GeneratePullStr<BuyAppearance>(false)),
                EdnHelper.KwMap("seed/price-appearance", EdnHelper.GeneratePullStr<PropertyAppearance>(false)),
                EdnHelper.KwMap("prop/interactions",EdnHelper.GeneratePullStr<PropertyInteraction>(false))
            ));
        }

        /// <summary>
        /// Trace for level 2: reward/seed uses seed level 1, whose prop/rewards uses reward level
        /// 1, whose reward/seed uses seed level 0 and stops. Prize and option rewards reuse the
        /// same level but pass false for both flags, so prizes are never nested inside prizes.
        /// </summary>
        public static Edn PropertyRewardAllKeysToPull(int rewardSeedNestedLevel = 1, bool hasLotteryPrize = true, bool hasRewardSelect = true)
        {
            return EdnHelper.Vector(EdnHelper.UnpackVec(EdnHelper.GeneratePullStrForSimpleFields<PropertyReward>(),
                StoredItemPattern.StoredItemSeedHubAllKeysToPull(),
                EdnHelper.KwMap("reward/seed", PropertySeedAllKeysToPull(rewardSeedNestedLevel - 1)),
                EdnHelper.KwMap("reward/appearance", EdnHelper.GeneratePullStr<PropertyAppearance>(false)),
                hasLotteryPrize ? EdnHelper.KwMap("lottery/prizes", EdnHelper.KwVector(new[] { "prize/weight" },
                    EdnHelper.KwMap("prize/rewards", PropertyRewardAllKeysToPull(rewardSeedNestedLevel, false, false)))) : null,
                hasRewardSelect ? EdnHelper.KwMap("select/options", EdnHelper.KwVector(new[] { "option/name" },
                    EdnHelper.KwMap("option/rewards", PropertyRewardAllKeysToPull(rewardSeedNestedLevel, false, false)))) : null
            ));
        }
    }
}
