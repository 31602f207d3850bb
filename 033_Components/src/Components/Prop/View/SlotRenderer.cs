/*
 * Fans each rendering call out to the assigned renderUnits: after the base class handles it, every
 * unit implementing the matching renderer interface receives the same appearance, prop or reward.
 */
using System.Linq;
using Nornerio.CoreData.Prop;
using UnityEngine;
using PropAndRewardObject = Components.Prop.PropAndRewardObject;

namespace Components.Prop.View
{
    public class SlotRenderer : PropAndRewardObject
    {
        public MonoBehaviour[] renderUnits;

        protected override void UpdateAppr(PropertyAppearance appr)
        {
            base.UpdateAppr(appr);
            // OfType skips null entries and units lacking the interface; a unit implementing
            // several interfaces is called once for each matching call.
            foreach (var apprRenderer in renderUnits.OfType<IApprRenderer>())
            {
                apprRenderer.UpdateAppr(appr);
            }
        }

        protected override void UpdatePropAppr(Property prop)
        {
            base.UpdatePropAppr(prop);
            foreach (var propRenderer in renderUnits.OfType<IPropRenderer>())
            {
                propRenderer.UpdatePropAppr(prop);
            }
        }

        protected override void UpdateRewardAppr(PropertyReward reward)
        {
            base.UpdateRewardAppr(reward);
            foreach (var rewardRenderer in renderUnits.OfType<IRewardRenderer>())
            {
                rewardRenderer.UpdateRewardAppr(reward);
            }
        }
    }
}
