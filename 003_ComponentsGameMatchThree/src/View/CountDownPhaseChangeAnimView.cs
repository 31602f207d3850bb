/*
 * Sets the animator playback speed to the speed carried by each CountDownPhase event, so the
 * countdown animation's pace follows the phase. Without an animator, nothing changes.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class CountDownPhaseChangeAnimView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] Animator animator;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<CountDownPhase>(UpdateModel);
        }

        private void UpdateModel(CountDownPhase model)
        {
            if (animator)
            {
                animator.speed = model.speed;
            }
        }
    }
}
