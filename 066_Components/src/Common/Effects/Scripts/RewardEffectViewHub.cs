/*
 * Turns a prop reward event into at most one reward effect. It walks the real rewards, resolves
 * select rewards to the chosen option's seed reward, and publishes a RewardEffectView model for
 * the first item seed whose type is configured, then invokes OnRewardShowEffect. A reward that
 * resolves to null stops the scan.
 */
using System.Linq;
using System.Threading.Tasks;
using Components;
using Components.Prop.Extension;
using Components.Prop.View;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using UnityEngine;

namespace Common.Effects.Scripts
{
    public class RewardEffectViewHub : ModelingView<PropRewardEffectView.Model>
    {
        [SerializeField] private StoredItemType[] storedItemTypes;
        [SerializeField] private StoredItemType testType;
        
        public override Task UpdateView(PropRewardEffectView.Model model)
        {
            foreach (var reward in model.GetPropRealRewards())
            {
                var r = ConvertReward(model.optionName, reward);
                if (r == null) break;
                foreach (var safeItemSeed in r.GetSafeItemSeeds())
                {           
                    if (safeItemSeed == null) continue;
                    if (!storedItemTypes.Contains(safeItemSeed.Type)) continue;
                    
                    var rewardName = safeItemSeed.GetUserItemRewardName();
                    
                    App.viewModelPubsub.Publish(new RewardEffectView.Model()
                    {
                        TitleName = rewardName,
                        Type = safeItemSeed.Type,
                    });
                    model.OnRewardShowEffect?.Invoke();
                    // Returning here keeps later seeds and rewards from producing further effects.
                    return Task.CompletedTask;
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// With no option name, or for a non-select reward, the reward is returned unchanged;
        /// otherwise the option whose name matches gives its first seed reward. For example,
        /// optionName B with options A and B, where B holds one seed reward, returns that seed. No
        /// match, or no seed, gives null.
        /// </summary>
        private PropertyReward ConvertReward(string compareRewardName, PropertyReward reward)
        {
            if (string.IsNullOrEmpty(compareRewardName)) return reward;
            if (reward.type != PropertyRewardType.select) return reward;
            var option = reward.rewardSelectOptions.FirstOrDefault(r => r.name == compareRewardName);
            if (option == null) return null;
            return option.rewards?.FirstOrDefault(r => r.type == PropertyRewardType.seed);
        }
        
        [Cheers.ClickMe]
        private void TestPlay()
        {
            App.viewModelPubsub.Publish(new RewardEffectView.Model()
            {
                TitleName = "測試道具",
                Type = testType,
            });
        }
    }
}
