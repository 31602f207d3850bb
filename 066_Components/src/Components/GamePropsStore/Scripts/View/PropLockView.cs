/*
 * Shows or hides a lock marker and drives its animator from a lock flag and a play-animation flag.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    public class PropLockView : ModelingView<PropLockView.Model>
    {
        [SerializeField] private Animator animator;
        public override Task UpdateView(PropLockView.Model model)
        {
			// The object stays visible while either flag is true, so the animation flag can keep
			// it shown even when IsLock is false.
			if(model.IsLock == false && model.PlayLockAnim == false)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
            }
            // Skipped when the animator is missing or inactive, for example when it sits under
            // this object and the object was just hidden. In that case the animator keeps its
            // previous values.
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetBool("isLock", model.IsLock);
                animator.SetBool("isAnim", model.PlayLockAnim);
            }
            return Task.CompletedTask;
        }
        public class Model
        {
            public bool IsLock = false;
            public bool PlayLockAnim = false;
        }
    }
    
}
