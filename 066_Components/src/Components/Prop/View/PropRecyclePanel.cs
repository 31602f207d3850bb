/*
 * Drives the prop recycle dialog from its model. Hiding deactivates the panel and plays the out
 * animation. Showing activates the panel, plays the in animation and wires the close and confirm
 * buttons. It then fills either a reward list or an abandon description, depending on whether the
 * prop's recycle rewards are empty.
 */
using System;
using System.Collections.Generic;
using Components.UI;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class PropRecyclePanel: ModelingViewInTime<PropRecyclePanel.Model>
    {
        public FlagView vClose;
        public FlagView vConfirm;
        public FlagView vSubstitutionTitle;
        public FlagView vAbandonDesc;
        public PropRewardListView rewardList;
        public UIAnimation.UIAnimationInOutPlaylist uiAnim;
        
        [System.Serializable]
        public class Model
        {
            public Nornerio.CoreData.Prop.Property prop;
            public Action onClose;
            public Action onConfirm;
            public bool show = true;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.show)
            {
                gameObject.SetActive(false);
                uiAnim.PlayOut();
                return;
            }

            gameObject.SetActive(true);
            var newTimeTaken = uiAnim.PlayIn();
            // When the in animation returns a tween, the reward list is hidden and revealed on
            // that tween's completion, but only if the prop has recycle rewards.
            if (newTimeTaken.tween != null)
            {
                rewardList.gameObject.SetActive(false);
                newTimeTaken.tween.onComplete = () =>
                {
                    if (model.prop.propRecycle.rewards.Length > 0)
                    {
                        rewardList.gameObject.SetActive(true);
                    }
                };
            }

            // Both buttons run the model callback first and then play the out animation. The
            // lambdas capture this model, so a later update must rebind them.
            vClose.SetSingleListener(() =>
            {
                model.onClose();
                uiAnim.PlayOut();
            });
             
            vConfirm.SetSingleListener(() =>
            {
                model.onConfirm();
                uiAnim.PlayOut();

            });
            
            ShowUI(model);
        }

        private void ShowUI(Model model)
        {
            // One flag chooses the layout. With rewards, the substitution title and reward list
            // show. With none, only the abandon description shows.
            var isShowRewardList = model.prop.propRecycle.rewards.Length > 0;
            vSubstitutionTitle.Show(isShowRewardList);
            vAbandonDesc.Show(!isShowRewardList);
            rewardList.gameObject.SetActive(isShowRewardList);
            if (isShowRewardList)
            {
                UpdateRewards(model.prop.propRecycle.rewards);
            }
        }

        private void UpdateRewards(PropertyReward[] rewards)
        {
            List<Prop.RewardItem> datas = new List<Prop.RewardItem>();
            // Every recycle reward is wrapped with weight 1, and the list is marked shown only
            // when at least one item exists.
            datas.AddRange(System.Linq.Enumerable.Select(rewards, reward => new Prop.RewardItem()
            {
                reward = reward,
                weight = 1,
            }));

            rewardList.UpdateModel(new PropRewardListModel()
            {
                isShow = datas.Count > 0,
                datas = datas.ToArray(),
            });
        }
    }
}
