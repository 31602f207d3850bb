using Components;
using Common;
using Nornerio.CoreData;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.User;
using Nornerio.Protocol;
using UnityEngine;


namespace Components.Prop
{
    /// <summary>
    /// Fixed sample rewards, one per reward type, for showing reward views without server data.
    /// </summary>
    public static class PropDataDemo
    {
        /// <summary>
        /// A new array is built on every call, so callers may change the result without affecting
        /// later calls.
        /// </summary>
        public static PropertyReward[] CreateDemoRewards() {
            return new PropertyReward[] {
                new PropertyReward {
                    type = PropertyRewardType.wuxing,
                    wuxingAmount = 50,
                },

                new PropertyReward {
                    type = PropertyRewardType.SubCardReward,
                    wuxingAmount = 0,
                    itemSeeds = new UserSimpleItemSeed[] {
                        new UserSimpleItemSeed {
                            // Sub-card reward carries one stored item seed; the other reward types
                            // rely on amount or name fields instead.
                            RawType = StoredItemType.BorderImage,
                            RawName = "边框贴图",
                            Id = "test"
                        }
                    }
                },

                new PropertyReward {
                    type = PropertyRewardType.DescriptionalReward,
                    name = "实物描述",
                },

                new PropertyReward {
                    type = PropertyRewardType.telephoneCharge,
                    phoneRedeemAmout = 100,
                },
                
                new PropertyReward {
                    type = PropertyRewardType.TaskNoticeReward,
                    name = "任务描述",
                },

                new PropertyReward {
                    type = PropertyRewardType.Custom,
                    seed = new PropertySeed {name = "奖励的道具"}
                },              
            };
        }
    }
}
