/*
 * Forwards the rewards of a prop, or a single reward, to an optional ScrollPropRewardsView after
 * the base rendering.
 */
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Components.Attributes;
using UnityEngine;

namespace Components.Prop.View
{
    public class ScrollPropView : PropAndRewardObject
    {
        [AllowNone]
        [Header("直存属性")]
        public ScrollPropRewardsView rewardsView;

        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            ShowStoredProp(prop.rewards);
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            // params wraps the single reward into a one-element array.
            ShowStoredProp(reward);
        }

        private void ShowStoredProp(params PropertyReward[] rewards)
        {
            // rewardsView may be left unassigned, in which case only the base rendering happens.
            if (rewardsView == null) return;
            rewardsView.UpdateModel(new ScrollPropRewardsView.Model
            {
                rewards = rewards
            });
        }
    }
}
