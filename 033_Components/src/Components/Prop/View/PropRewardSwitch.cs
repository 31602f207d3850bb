/*
 * Toggles between two child objects by what is being rendered: a prop activates goProp and hides
 * goReward, a reward does the reverse, so after either call exactly one of them is active.
 */
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class PropRewardSwitch : MonoBehaviour, IPropRenderer, IRewardRenderer
    {
        [Header("道具/奖励区分")]
        public GameObject goProp;
        public GameObject goReward;

        void IPropRenderer.UpdatePropAppr(Property prop)
        {
            goProp.SetActive(true);
            goReward.SetActive(false);
        }

        void IRewardRenderer.UpdateRewardAppr(PropertyReward reward)
        {
            goProp.SetActive(false);
            goReward.SetActive(true);
        }
    }
}
