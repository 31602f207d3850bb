/*
 * One selectable reward on the choose ring, showing its name, its appearance and a choose button.
 * OnUse follows the same two-delegate contract as BlindBoxView. The first delegate starts the
 * opening and hides the ring. The second is an async reveal over four timed steps. The public
 * animator, animatorDurations, showRewardRoot, ringScrollGO and clip fields are assigned by
 * ChooseBoxView after Instantiate and before UpdateView. UpdateView and the callbacks use animator
 * and the others with no null check, so they must be set before the first update.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using static Components.App;
using Components.Audio;
using Components.Audio.Gramophones.Scripts;
using Components.Attributes;
using Components.Prop.Extension;
using Components.UI;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.Prop.View {

    public class RingItemRewardView : ModelingView<RingItemRewardView.Model> {

        [Serializable]
        public class Model {
            public string rewardName;
            public PropertyReward reward;
            public Action<Action, Func<PropertyReward, Task>> OnUse;
            public string chooseBtnText;
        }

        [SerializeField]
        private FlagView rewardName;
        [SerializeField]
        private Transform apprRoot;
        [SerializeField]
        private PropAndRewardObjectConfig propAndRewardObjectConfig;

        [SerializeField, AllowNone]
        public RingScroll3DItem ringScroll3DItem;

        [SerializeField]
        private FlagView chooseBtn;
        [SerializeField]
        private BoxRewardView rewardRewardView;
        /// <summary>
        /// Shared with every other ring item; assigned by the creator, not serialized per item.
        /// </summary>
        public Animator animator;
        [SerializeField]
        private string chooseBtnText ="选择";
        /// <summary>
        /// Indexes 0 to 3 are read by the reveal delegate, so at least four entries are required.
        /// </summary>
        public float[] animatorDurations;
        public Transform showRewardRoot;
        public GameObject ringScrollGO;
        public AudioClip onClickAudioClip;
        public AudioClip onOpenAudioClip;
        
        public override Task UpdateView(Model model) {
            // Because the animator is shared, each item's update resets the box to idle.
            animator.SetTrigger("idle");
            rewardName.Show(model.rewardName);
            apprRoot.DestroyAllChildren();
            propAndRewardObjectConfig.CreateReward(model.reward, apprRoot);
            // Null falls back to the serialized chooseBtnText.
            chooseBtn.Show(model.chooseBtnText ?? this.chooseBtnText).SetSingleListener(() => {
                model.OnUse?.Invoke(() => {
                        animator.SetTrigger("opening");
                        // Hides the entire ring, not just this item, while the opening plays.
                        ringScrollGO.SetActive(false);
                        audioPlayer.PlayOneShot(onClickAudioClip, AudioSourceType.Sound);
                    },
                    async reward => {
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[0]));
                        animator.SetTrigger("open");
                        
                        // The open sound plays together with the reward reveal, after the second
                        // wait.
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[1]));
                        audioPlayer.PlayOneShot(onOpenAudioClip);
                        ShowReward(reward);
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[2]));
                        HideReward();
                        animator.SetTrigger("close");
                        await ExtYieldObjectAwaiter.GetAwaiter(new WaitForSeconds(animatorDurations[3]));
                    } );
            });
            return Task.CompletedTask;
        }

        private void ShowReward(PropertyReward reward) {
            // showRewardRoot is shared by all items, so any earlier reveal is cleared first.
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
    }
}
