/*
 * Sets the reward name text, activates the object and fires the "play" trigger. It then waits for
 * the length of the animator's current state on layer 0 before the update completes.
 */
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents;
using Components;
using Components.UI;
using Components.Util;

namespace Common.Effects.Scripts
{
    public class NewRewardUIView : ModelingView<NewRewardUIView.Model>
    {
        private static readonly int Play = Animator.StringToHash("play");

        [SerializeField] private Animator animator;
        [SerializeField] FlagView rewardName;

        public class Model
        {
            public string RewardNameStr;
        }
        public override async Task UpdateView(Model model)
        {
            rewardName.txtInfo.text = model.RewardNameStr;
            gameObject.SetActive(true);
            animator.SetTrigger(Play);
            // The state is read right after SetTrigger, before the animator has updated, so this
            // length may belong to the state that was playing before the trigger.
            await animator.GetCurrentAnimatorStateInfo(0).length.ToSecondsAwaiter();
        }
    }
}
