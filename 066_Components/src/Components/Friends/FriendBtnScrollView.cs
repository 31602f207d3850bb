/*
 * Scrolls a player list one page when something is dragged over this button's collider. A hover
 * does nothing while the cool-down flag is set. The first hover sets the flag, scrolls back or
 * forward depending on btnType, and plays the matching animator trigger. After dragEventCoolDown
 * seconds a timer clears the flag and sets the "idle" trigger, so holding a drag over the button
 * scrolls at most once per cool-down.
 */
using UnityEngine;
using Components.Prop.View;
using Components.UI.PlayerList;
using System;
using UniRx;
using Object = UnityEngine.Object;

namespace Components.Friends
{
    [RequireComponent(typeof(Collider))]
    public class FriendBtnScrollView : MonoBehaviour, IDragHoveredEvent
    {
        [SerializeField] private BtnType btnType;
        /// <summary>
        /// Seconds between accepted hovers; with the default of 1, a drag held over the button
        /// turns one page per second.
        /// </summary>
        [SerializeField] private float dragEventCoolDown = 1f;
        [SerializeField] private PlayerListView playerListView;
        [SerializeField] private Animator animator;

        /// <summary>
        /// Set while a cool-down is running; only the timer below clears it.
        /// </summary>
        private bool _draggingFlag = false;

        public void OnHovered()
        {
            if (_draggingFlag)
            {
                return;
            }
            else
            {
                _draggingFlag = true;
            }

            // The timer starts before the switch, so the flag is cleared even if btnType throws.
            // AddTo(this) ties the subscription to this component.
            Observable.Timer(TimeSpan.FromSeconds(dragEventCoolDown))
                .Subscribe(_ =>
                {
                    _draggingFlag = false;
                    animator.SetTrigger("idle");
                }).AddTo(this);

            switch (btnType)
            {
                case BtnType.Prev:
                    playerListView.ScrollToPrevPage();
                    animator.SetTrigger("prev");
                    break;
                case BtnType.Next:
                    playerListView.ScrollToNextPage();
                    animator.SetTrigger("next");
                    break;
                default:
                    // Only Prev and Next exist, so this is reached only by an enum value outside
                    // the declared ones.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private enum BtnType
        {
            Prev,
            Next,
        }
    }
}
