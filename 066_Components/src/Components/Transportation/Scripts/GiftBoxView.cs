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
            // Waits for the length of the state active when the trigger is set, which may still be
            // the state before the open animation.
            await new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
            completeCallback?.Invoke();
        }
    }
}
