/*
 * Shows at most one of a seat's DaoFan buttons and animates the seat avatar pressing it. Show
 * switches the active button and ignores repeated calls with the current type. Showing Disabled
 * plays the hide tween and deactivates every button once the tween completes. PlayPressButtonAnim
 * starts an IK interaction toward buttonParent and hooks the interaction's first event to play the
 * pressed animation and sound. It then waits for the hide tween before deactivating all buttons.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.Avatar.IK;
using DG.Tweening;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.Events;

namespace DDZ.Model.View
{
    /// <summary>
    /// 叫反按钮集合
    /// </summary>
    public class DaoFanButton : MonoBehaviour
    {
        [SerializeField] private string pressedAnimState = "Pressed";
        [SerializeField] private Transform buttonParent;
        [SerializeField] private Button[] buttons;
        [SerializeField] private AudioSource pressedAudioSource;
        [SerializeField] private DOTweenAnimation showAnim;
        [SerializeField] private DOTweenAnimation hideAnim;
        
        public int seatType;
        
        /// <summary>
        /// The initial value is Disabled, so a first Show(Disabled) returns at once. Start hides
        /// the buttons directly instead.
        /// </summary>
        private DaoFanType showingType = DaoFanType.Disabled;

        private void Start()
        {
            HideAllButtons();
        }
        
        /// <summary>
        /// 显示指定按钮
        /// </summary>
        /// <see cref="DaoFanType"/>
        public void Show(DaoFanType type)
        {
            if (type == showingType)
            {
                return;
            }
            
            this.showingType = type;
            if (type == DaoFanType.Disabled)
            {
                // onComplete is set only on this path, so the buttons are switched off after the
                // fade rather than at its start. A hide tween that is already playing is not
                // restarted, and it picks up this callback when it ends.
                hideAnim.tween.onComplete = HideAllButtons;
                if (!hideAnim.tween.IsPlaying())
                {
                    hideAnim.tween.Restart();
                }
            }
            else
            {
                // Clearing the callback stops an earlier hide from deactivating the button about
                // to be shown when that earlier tween finishes.
                hideAnim.tween.onComplete = null;
                HideAllButtons();
                // When no configured button matches, all buttons stay hidden. showingType still
                // records the type, so a repeated Show with that type does nothing.
                var button = buttons.FirstOrDefault(x => x.type == type);
                if (button == null)
                {
                    return;
                }
                button.button.SetActive(true);
                showAnim.tween.Restart();
            }
        }

        /// <summary>
        /// 播放某按钮在被按下时的动画
        /// </summary>
        public async Task PlayPressButtonAnim()
        {
            // 如果所有都是非激活的，则返回
            if (buttons.All(x => !x.button.activeSelf))
            {
                return;
            }
            // seatType is cast to TSeatType to pick this seat's avatar, so it must hold that
            // seat's enum value.
            var ik = RoomPlayerAvatar.Instance[(GameBase.TSeatType) seatType].AvatarIk;
            ik.StartInteraction(InteractionType.DaoFanButton, this.buttonParent);
            var interactionObject = ik.InteractionObject;
            var evt = interactionObject.events.FirstOrDefault();
            // The first event of the interaction object, if there is one, calls
            // HandleReachHalfInteractionTime. That handler presses whichever button is active at
            // that moment.
            evt?.unityEvent?.AddListener(HandleReachHalfInteractionTime);
            hideAnim.tween.Restart();
            // Callers resume only after the hide tween finishes. HideAllButtons then covers the
            // case where Show has cleared the tween's onComplete.
            await hideAnim.tween.AsyncWaitForCompletion();
            HideAllButtons();
        }

        private void HandleReachHalfInteractionTime()
        {
            var button = buttons.FirstOrDefault(x => x.button.activeSelf);
            if (button == null)
            {
                return;
            }
            button.anim.Play(pressedAnimState);
            pressedAudioSource?.Play();
        }

        /// <summary>
        /// 隐藏所有按钮
        /// </summary>
        private void HideAllButtons()
        {
            buttons.ForEach(x => x.button.SetActive(false));
        }
        
        [Serializable] // 类型和对应的动画、状态
        public class Button
        {
            public DaoFanType type;
            public GameObject button;
            public Animator anim;
        }
    }
}
