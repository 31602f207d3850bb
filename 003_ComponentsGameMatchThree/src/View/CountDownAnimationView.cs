/*
 * Drives a countdown Animator from game events: GameStart fires startTrigger and GameOver fires
 * completeTrigger. Each handler returns a task that finishes after its wait. If no animator is
 * assigned, both handlers do nothing.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using System;
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Game.MatchThree.View
{
    public class CountDownAnimationView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] Animator animator;
        [SerializeField] string startTrigger;
        [SerializeField] string completeTrigger;
        [SerializeField] float completeWaitingSec;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<GameStart>(UpdateGameStartView);
            hub.Register<GameOver>(UpdateGameResultView);
        }

        private async Task UpdateGameStartView(GameStart model)
        {
            if (animator)
            {
                animator.SetTrigger(startTrigger);
                await new WaitForSeconds(0.1f);
                // Clearing the trigger after 0.1 seconds keeps an unconsumed start trigger from
                // firing later.
                animator.ResetTrigger(startTrigger);
            }
        }

        private async Task UpdateGameResultView(GameOver model)
        {
            
            if (animator)
            {
                animator.SetTrigger(completeTrigger);

                // The returned task completes only after completeWaitingSec has passed.
                await new WaitForSeconds(completeWaitingSec);
            }
        }
    }
}
