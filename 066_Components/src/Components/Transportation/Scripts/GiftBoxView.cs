using System;
using Nornerio.CoreData.Hyperlink.Transportation;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Transportation.Scripts
{
    public class GiftBoxView : MonoBehaviour
    {
        // ReSharper disable once MemberCanBePrivate.Global
        [SerializeField]
        private Animator anim;

        public GiftBoxType giftBoxType;

        /// <summary>
        /// Cached hash of the "open" trigger so SetTrigger does not rehash the string on each call.
        /// </summary>
        private static readonly int Open = Animator.StringToHash("open");

        // ReSharper disable once MemberCanBePrivate.Global
        public async void PlayOpen(Action completeCallback)
        {
            anim.SetTrigger(Open);
            // Evaluate the trigger now so the open state is known, then wait for its length.
            anim.Update(0f);
            var openState = anim.IsInTransition(0)
                ? anim.GetNextAnimatorStateInfo(0)
                : anim.GetCurrentAnimatorStateInfo(0);
            await new WaitForSeconds(openState.length);
            completeCallback?.Invoke();
        }
    }
}
