/*
 * Shows timed portrait popups, with an avatar mood animation, for the seats listed in a
 * PortraitsModel. UpdateModel ignores models for a different effect mode and history models.
 * Otherwise it either shows each act or hides all bubbles and portraits. Portraits are either
 * assigned in the inspector or built by Init from per-seat child transforms, and the avatar
 * callbacks keep each portrait's display target pointing at the current avatar.
 */
using Components;
using Components.Attributes;
using Components.Avatar;
using Components.PlayerInfo;
using Components.Portrait;
using GameBase;
using System;
using UnityEngine;

namespace Common.GameModel.View
{
    public class PortraitsView : ModelingViewInTime<PortraitsModel>, IPlayerInfoSubView
    {
        /// <summary>
        /// Seconds a portrait stays up when the act supplies neither a play-time task nor a play
        /// time.
        /// </summary>
        public float defaultPlayTime = 2;

        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        private string viewPath = string.Empty;

        [SerializeField]
        private PortraitEffectMode effectMode = PortraitEffectMode.trashTalk;

        [SerializeField]
        private Portrait[] portraits;

        [SerializeField, AllowNone]
        private Components.UI.BubbleViewHub bubbles;

        [TestModel]
        public PortraitsModel testModel;

        private RoomPlayerAvatar avatars => RoomPlayerAvatar.GetInstance(false);

        void Start()
        {
            if (bubbles != null)
            {
                bubbles.HideAll(0);
            }
        }

        protected override void UpdateModel(PortraitsModel model, ref float timeTaken)
        {
            if (model.effectMode != effectMode)
            {
                return;
            }

            if (model.isHistory)
            {
                return;
            }

            if (model.isShow)
            {
                // ForEach returns right away for each act, because ShowPortrait is async void, so
                // several acts can wait on their play-time tasks at the same time.
                model.acts.ForEach(act =>
                {
                    ShowPortrait(act);
                });
            }
            else
            {
                if (bubbles)
                {
                    bubbles.HideAll(0);
                }
                portraits.ForEach(p => p.Hide());
            }
        }

        public async void ShowPortrait(PortraitsModel.Act act)
        {
            // Acts whose seat index falls outside the portrait array are dropped before anything
            // is awaited.
            if (act.seat < 0 || (int)act.seat >= portraits.Length)
            {
                return;
            }

            if (this.avatars == null)
            {
                PrettyLog.Warn("Avatars is not assigned for {0}", name);
                return;
            }

            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            Portrait ptOne = portraits[(int)act.seat];
            // The avatar instance is captured before the await, so the same instance is passed to
            // Show even if the property would return something else later.
            var avatars = this.avatars;
            var seat = act.seat;
            float playTime;
            // Play-time priority is: awaited task, then the explicit value, then defaultPlayTime.
            if (act.playTimeTask != null)
            {
                playTime = await act.playTimeTask;
            }
            else if (act.playTime.HasValue)
            {
                playTime = act.playTime.Value;
            }
            else
            {
                playTime = defaultPlayTime;
            }
            // Show runs this callback when the portrait plays; it starts the seat's mood animation
            // and then the act's own hook.
            ptOne.Show(avatars, seat, playTime, () =>
            {
                PlayMood(act.seat, act.animMix);
                act.onPlay?.Invoke();
            }, act.text);
        }

        void PlayMood(TSeatType seat, AvatarAnimMix animMix)
        {
            // The avatar list is indexed by seat; empty seats yield null and are skipped.
            var player = avatars.Avatars[(int)seat];
            if (player != null)
            {
                player.anim.Play(animMix, true);
            }
        }

        public void OnAvatarUpdated(TSeatType seat, AvatarPlayer avatar)
        {
            if ((int)seat < 0 || (int)seat >= portraits.Length)
            {
                return;
            }
            if (avatar == null || !avatar.isValid)
            {
                return;
            }
            var display = portraits[(int)seat].display;
            // The display is retargeted only when it already has a target, so an unbound display
            // stays unbound.
            if (display.runtimeTargetObj != null)
            {
                display.runtimeTargetObj = avatar.avatar.transform;
            }
        }
        public void OnAvatarCleared(TSeatType seat, AvatarPlayer avatar)
        {
            if ((int)seat < 0 || (int)seat >= portraits.Length)
            {
                return;
            }
            if (avatar == null || !avatar.isValid)
            {
                return;
            }
            var display = portraits[(int)seat].display;
            display.runtimeTargetObj = null;
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            // Replaces any inspector-assigned portraits with one portrait per child of trans,
            // taken in child order.
            portraits = new Portrait[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                portraits[i] = trans.GetChild(i).Find(viewPath).GetComponent<Portrait>();
            }
        }
    }
}
