/*
 * Builds one reward object per model reward under this transform, counter-rotates newly added
 * scroll items against the scroll view's captured rotation, then tells the fake 3D scroll view to
 * scroll.
 */
using System.Collections.Generic;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using Components.AnimationTool;
using UnityEngine;

namespace Components.Prop.View
{
    public class ScrollPropRewardsView : ModelingViewInTime<ScrollPropRewardsView.Model>
    {
        [SerializeField] private Fake3DScrollView            _fake3DScroll;
        [SerializeField] private PropAndRewardObjectConfig   _config;

        /// <summary>
        /// The scroll view's world rotation, captured on first use and null until then.
        /// </summary>
        private Vector3? _fixRot;
        /// <summary>
        /// Items already counter-rotated, so repeated updates adjust only newly added children.
        /// </summary>
        private readonly HashSet<Transform> _fixedItems = new HashSet<Transform>();

        public class Model
        {
            public IEnumerable<PropertyReward> rewards;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            model.rewards.ForEach(reward =>
            {
                _config.CreateReward(reward, transform);
            });
            //挂在具有旋转的物体上
            FixRewardRot();
            _fake3DScroll.UpdateViews(new Fake3DScrollView.Model
            {
                scroll = true
            });
        }

        void FixRewardRot()
        {
            // On the first call the captured world rotation is added to the scroll's local
            // rotation, e.g. a scroll at 30° about Y under an unrotated parent ends at 60°.
            if (_fixRot == null)
            {
                _fixRot = _fake3DScroll.transform.eulerAngles;
                _fake3DScroll.transform.localEulerAngles += _fixRot.Value;
            }
            var oldRot = _fixRot.Value;
            foreach (Transform itemTransform in _fake3DScroll.ItemsParent)
            {
                // Each child not yet seen has the captured rotation subtracted once; HashSet.Add
                // returns false for children handled before.
                if (_fixedItems.Add(itemTransform))
                    itemTransform.localEulerAngles -= oldRot;
            }
        }
    }
}
