/*
 * Shows a blind box as a row of lottery rewards and a use button. When there are more rewards than
 * one group holds, it cycles through them group by group. UpdateView rebuilds the row from the
 * model each call and lays it out through CalculatePosition. CalculatePosition either shows every
 * item at once or starts DoMove's endless tween, which switches groups using the shared _items and
 * _loopTimes. The button hands two delegates to the model's onUse: one starts the opening and one
 * plays the timed reveal of the drawn reward, so the caller decides when the draw happens.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using static Components.App;
using Components.Attributes;
using Components.Audio;
using Components.Prop.Extension;
using Components.UI;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.Prop.View {

    public class BlindBoxView : ModelingView<BlindBoxView.Model> {

        [Serializable]
        public class Model {
            public BoxRewardView.Model[] rewards;
            /// <summary>
            /// First delegate starts the opening (trigger, hide button, click sound); second awaits
            /// the four animatorDurations around showing the given reward and completes after the
            /// close wait.
            /// </summary>
            public Action<Action, Func<PropertyReward, Task>> onUse;
            /// <summary>
            /// Null falls back to the serialized useBtnText.
            /// </summary>
            public string useBtnText;
        }

        //Note: 大部分是配置，没有讨论的必要

        [SerializeField]
        private Transform rewardRoot;
        [SerializeField]
        private BoxRewardView lotteryRewardView;
        [SerializeField]
        private BoxRewardView rewardRewardView;
        /// <summary>
        /// Items per group; CalculatePosition and DoMove divide by it, so it must be positive
        /// whenever two or more rewards are shown.
        /// </summary>
        [SerializeField]
        private int maxVisibleRewards;
        [SerializeField]
        private Vector3 firstPosition;
        [SerializeField]
        private Vector3 positionInterval;
        [SerializeField]
        private FlagView useBtn;
        [SerializeField]
        private string useBtnText ="抽取";
        [SerializeField]
        private float shiftInterval = 1f;
        [SerializeField]
        private AudioClip onClickAudioClip;
        [SerializeField]
        private AudioClip onOpenAudioClip;
        [SerializeField, AllowNone]
        private Animator animator;
        [SerializeField, Header("4个时长：打开前、打开至展示、展示时长、关闭后")]
        private float[] animatorDurations;
        [SerializeField]
        private Transform showRewardRoot;
        private List<BoxRewardView> _items = new List<BoxRewardView>();
        /// <summary>
        /// Counts group switches in DoMove; UpdateView does not reset it, so a new reward list
        /// starts at whatever group the old count points to.
        /// </summary>
        private int _loopTimes = 0;

        public override Task UpdateView(Model model) {
            // DoMove tags its sequence with this, so this stops the previous model's group cycling
            // before the row is rebuilt.
            DOTween.Kill(this);
            if (animator != null) animator.SetTrigger("idle");
            rewardRoot.gameObject.SetActive(true);
            // Old items are destroyed and the list cleared so repeated updates do not stack
            // rewards.
            rewardRoot.DestroyAllChildren();
            _items.Clear();
            model.rewards.ForEach(m => {
                var item = Instantiate(lotteryRewardView, rewardRoot);
                item.UpdateView(m);
                _items.Add(item);
            });
            CalculatePosition();
            useBtn.Show(true).Show(model.useBtnText ?? this.useBtnText).SetSingleListener(() => {
                model.onUse?.Invoke(
                    () => {
                        if (animator != null) animator.SetTrigger("opening");
                        useBtn.Show(false);
                        audioPlayer.PlayOneShot(onClickAudioClip, AudioSourceType.Sound);
                    },
                    async reward => {
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[0]));
                        if (animator != null) animator.SetTrigger("open");
                        audioPlayer.PlayOneShot(onOpenAudioClip);
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[1]));
                        // The reward row is hidden before the single drawn reward appears in
                        // showRewardRoot.
                        rewardRoot.gameObject.SetActive(false);
                        ShowReward(reward);
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[2]));
                        HideReward();
                        // The reward is hidden first, then the close trigger fires; the returned
                        // task finishes only after the last wait.
                        if (animator != null) animator.SetTrigger("close");
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[3]));
                    }
                );
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Clears any previous reveal and builds one reward view named by reward.GetName().
        /// </summary>
        private void ShowReward(PropertyReward reward) {
            showRewardRoot.DestroyAllChildren();
            var rewardView = Instantiate(rewardRewardView, showRewardRoot);
            rewardView.UpdateView(new BoxRewardView.Model {
                reward = reward,
                rewardName = reward.GetName()
            });
            showRewardRoot.gameObject.SetActive(true);
        }

        private void HideReward() {
            showRewardRoot.gameObject.SetActive(false);
        }

        private void CalculatePosition() {
            // With zero or one item nothing is positioned or hidden, so a lone reward keeps its
            // prefab position and active state.
            if (_items.Count < 2)
                return;
            Vector3 position = firstPosition;
            for (int i = 0; i < _items.Count; ++i) {
                // Each group restarts at firstPosition. Example with maxVisibleRewards 3 and 5
                // items: items 0 to 2 sit at first, +1 and +2 intervals. At i = 3 only 2 remain,
                // so the offset is (3 - 5 + 3) * 0.5 = 0.5 interval, placing items 3 and 4 at +0.5
                // and +1.5, centred in the three slots.
                if (i % maxVisibleRewards == 0) {
                    position = firstPosition;
                    if (_items.Count - i < maxVisibleRewards) {
                        //不满足maxVisibleRewards个的情况下，让奖励物件水平居中排列
                        position += (maxVisibleRewards - _items.Count + i) * 0.5f * positionInterval;
                    }
                }
                else {
                    position += positionInterval;
                }
                _items[i].transform.localPosition = position;
                _items[i].gameObject.SetActive(false); //Note: 放在最后，因为DoMove模拟了激活,所以这里在最后使其重置为不显示，避免一闪而过
            }
            // When everything fits in one group no loop runs, and all items are shown at once.
            if (_items.Count > maxVisibleRewards) {
                DoMove();
            }
            else {
                _items.ForEach(item => item.gameObject.SetActive(true));
            }
        }

        private void DoMove() {
            // Ceiling division: 5 items with 3 per group gives 2 groups.
            int groupCount = (_items.Count + maxVisibleRewards - 1) / maxVisibleRewards;
            DOTween.Kill(this);
            // Each cycle first shows one group, then waits shiftInterval, and loops forever until
            // killed by id. Example: with _loopTimes 3 and 2 groups, start is 3 and end is 6, so
            // items 3 and 4 show.
            DOTween.Sequence().AppendCallback(() => {
                int start = _loopTimes % groupCount * maxVisibleRewards;
                int end = start + maxVisibleRewards;
                for (int i = 0; i < _items.Count; ++i) {
                    _items[i].gameObject.SetActive(i >= start && i < end);
                }
                ++_loopTimes;
            }).AppendInterval(shiftInterval).SetLoops(-1).SetId(this);
        }
    }
}
