/*
 * Shows a stored item's appearance: a prop is reduced to its reward with the highest sortIndex,
 * and a store reward creates the appearance of its first AUserItemSeed under _viewRoot.
 */
using System.Linq;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using UnityEngine;

namespace Components.Prop.View
{
    public class StoredItemPropAppearanceView : PropAndRewardObject
    {
        [SerializeField] private PropAndRewardObjectConfig _propAndRewardObjectConfig;
        [SerializeField] private Transform                 _viewRoot;

        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            // OrderByDescending is stable, so among equal sortIndex values the earliest reward
            // wins; a prop with no rewards gets only the base rendering.
            var rewardToUse = prop.rewards.OrderByDescending(r => r.sortIndex).FirstOrDefault();
            if (rewardToUse != null) UpdateRewardAppr(rewardToUse);
        }
        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            var type = reward.type;
            // Rewards of any other type get only the base rendering.
            if (type is PropertyRewardType.store)
            {
                var theItemToShow = reward.GetSafeItemSeeds().OfType<AUserItemSeed>().FirstOrDefault();
                if (theItemToShow != null) _propAndRewardObjectConfig.CreateAppearance(theItemToShow.Appearance, _viewRoot);
            }
        }
    }
}
