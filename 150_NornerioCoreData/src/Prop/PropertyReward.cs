/*
 * Describes one reward a prop grants, with amount fields for each reward type plus nested lottery
 * prizes and select options. A lottery or select reward acts as a container: FilterRewards walks
 * an array and, depending on three flags, yields the rewards themselves, the rewards inside each
 * lottery prize, and the rewards inside each select option. NeedUserAction marks the types that
 * require input before use, and LotteryRewardCount counts a lottery's nested rewards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Hub;

namespace Nornerio.CoreData.Prop
{
	[Serializable]
    public class PropertyReward : StoredItemSeedHub
    {
        [CommField("reward/type")] public PropertyRewardType type;
        [CommField("reward/name")] public string name;

        [CommField("wuxing/amount")] public long wuxingAmount;
        [CommField("gem/amount")] public long gemAmount;
        [CommField("phone-redeem/amount")] public long phoneRedeemAmout;
        /// <summary>
        /// Read through Appearance, which creates and stores an empty instance when this is null.
        /// </summary>
        [CommField("reward/appearance")] public PropertyAppearance _appearance;

        [CommField("red-packet/amount")] public long redPacketAmount;
        [CommField("red-packet/sender")] public string redPacketSender;
        [CommField("red-packet/act-name")] public string redPacketActName;
        [CommField("red-packet/wishing")] public string redPacketWishing;
        
        [CommField("experience/game")] public ServerGameType experienceGame;
        [CommField("experience/amount")] public long experienceAmount;
        
        [CommField("reward/seed")]
        [field: NonSerialized] 
		public PropertySeed seed { get; set; }

        [CommField("reward/sort-index")]
        public int sortIndex { get; set; }
        
    

        public PropertyAppearance Appearance
        {
            get
            {
                if (this._appearance != null)
                {
                    return this._appearance;
                }

                return _appearance = new PropertyAppearance();
            }
        }

        [CommField("lottery/prizes")] [field: NonSerialized] public LotteryPrize[] lotteryPrizes { get; set; }

        [CommField("select/options")] [field: NonSerialized] public RewardSelectOption[] rewardSelectOptions { get; set; }

        /// <summary>
        /// Goods, telephone charge, red packet and nickname rewards need the user to act first;
        /// Property.CanBeUsedDirectly uses this check to block direct use.
        /// </summary>
        public static bool NeedUserAction(PropertyReward r)
		{
			return r.type == PropertyRewardType.goods || r.type == PropertyRewardType.telephoneCharge ||
			       r.type == PropertyRewardType.redPacket || r.type == PropertyRewardType.nickName;
		}

        public override string ToString()
        {
			return $"[reward type:{this.type}]";
		}

	    public int LotteryRewardCount
	    {
		    get
		    {
				var count = 0;
				// A non-lottery reward counts 0. For a lottery whose prizes hold 2 and 3 rewards
				// plus one null list, the count is 5.
				if (this.type == PropertyRewardType.lottery)
				{
					for (var i = 0; i < lotteryPrizes?.Length; i++)
					{
						count += lotteryPrizes[i].rewards?.Length ?? 0;
					}
				}

				return count;
			}
		}

        /// <summary>
        /// Lazy iterator that runs only when enumerated, and a null source yields nothing. For each
        /// reward it yields the reward itself, then its lottery contents, then its select contents,
        /// one level deep only, so nested rewards are not expanded further.
        /// </summary>
        public static IEnumerable<PropertyReward> FilterRewards(PropertyReward[] srcRewards, bool filterDirectRewards = true,
            bool filterNestedRewardsInLottery = true, bool filterNestedRewardsInSelect = true)
		{
			if (srcRewards != null)
			{
				foreach (var reward in srcRewards)
				{
					if (filterDirectRewards)
					{
						yield return reward;
					}

					if (filterNestedRewardsInLottery && reward.type == PropertyRewardType.lottery)
					{
						if (reward.lotteryPrizes == null)
						{
							continue;
						}

						foreach (var lotteryPrize in reward.lotteryPrizes)
						{
							if (lotteryPrize.rewards != null)
							{
								foreach (var r in lotteryPrize.rewards)
								{
									yield return r;
								}
							}
						}
					}

					if (filterNestedRewardsInSelect && reward.type == PropertyRewardType.select && reward.rewardSelectOptions != null)
					{
						foreach (var option in reward.rewardSelectOptions)
						{
							if (option.rewards != null)
							{
								foreach (var r in option.rewards)
								{
									yield return r;
								}
							}
						}
					}
				}
			}
		}
    }
}
