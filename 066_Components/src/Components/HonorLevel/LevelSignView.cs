/*
 * Triggers sign animations through cached Animator trigger hashes; both methods do nothing when no
 * animator is assigned.
 */
using UnityEngine;

namespace Components.HonorLevel
{
    public class LevelSignView : MonoBehaviour
    {
        private static readonly int GetTrigger = Animator.StringToHash("get1");
        private static readonly int StrongGetTrigger = Animator.StringToHash("get2");
        private static readonly int AppearTrigger = Animator.StringToHash("appear");
        [SerializeField] private Animator animator;

        public void PlayGetAnim(bool isStrong)
        {
            if (animator != null)
            {
                animator.SetTrigger(isStrong ? StrongGetTrigger : GetTrigger);
            }
        }

        public void PlayAppearAnim()
        {
            if (animator != null)
            {
                animator.SetTrigger(AppearTrigger);
            }
        }
    }
}
