/*
 * Renders one reward as its name label plus an appearance object that PropAndRewardObjectConfig
 * builds under apprRoot. BlindBoxView uses it for its rows and for the revealed reward, and
 * RingItemRewardView uses it for the reveal.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Prop;
using Components.UI;
using Components.Prop.Extension;
using UnityEngine;

namespace Components.Prop.View {

    public class BoxRewardView : ModelingView<BoxRewardView.Model> {

        [Serializable]
        public class Model {
            public string rewardName;
            public PropertyReward reward;
        }

        [SerializeField]
        private FlagView rewardName;
        [SerializeField]
        private Transform apprRoot;
        [SerializeField]
        private PropAndRewardObjectConfig propAndRewardObjectConfig;
        

        public override Task UpdateView(Model model) {
            rewardName.Show(model.rewardName);
            // Previous appearance objects are removed so that updating the view again replaces the
            // model instead of stacking models.
            apprRoot.DestroyAllChildren();
            propAndRewardObjectConfig.CreateReward(model.reward, apprRoot);
            return Task.CompletedTask;
        }
    }
}
