/*
 * Shows or hides the player's own delegated-play panel when a DelegatePlayingModel arrives. When
 * the player is delegated, it activates the panel, plays the appear sound and animation, and wires
 * the cancel button to the model's onCancel. Otherwise it plays the disappear sound and animation
 * and deactivates the panel once the disappear clip's length has passed. Objects in
 * hiddenWhenDelegating are shown only while the player is not delegated.
 */
using Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using System;
using GameBase;
using Components.Audio;
using Components.SceneSwitch;

namespace Common
{
    public class DelegatePlayingView : ModelingViewInTime<DelegatePlayingModel>, ICleaner
    {
        [SerializeField]
        GameObject selfDelegatedView;

        [SerializeField]
        Button btnCancel;

        [SerializeField]
        GameObject[] hiddenWhenDelegating;

        [SerializeField]
        bool showDebugInfo;

        /// <summary>
        /// 动画控制器
        /// </summary>
        [SerializeField]
        Animator animator;

        /// <summary>
        /// 消失的剪辑
        /// </summary>
        [SerializeField]
        AnimationClip disappearClip;

        /// <summary>
        /// 出现的音效
        /// </summary>
        [SerializeField]
        AudioClip appearAudioClip;

        /// <summary>
        /// 消失的音效
        /// </summary>
        [SerializeField]
        AudioClip disappearAudioClip;

        /// <summary>
        /// 出现动画的名字
        /// </summary>
        const string appearTrigerName = "appear";
    
        /// <summary>
        /// 消失动画的名字
        /// </summary>
        const string disappearTrigerName = "disappear";
    
        protected override void UpdateModel(DelegatePlayingModel model, ref float timeTaken)
        {
            if (showDebugInfo)
            {
                PrettyLog.Log("Delegate Status: {0}", SysImport.printArray(model.isDelegated, ","));
            }

            // Old listeners and any pending delayed hide (tweens whose id is this view) are
            // removed first. This stops a quick off-then-on update from deactivating the panel
            // after it reappears, and keeps the button from firing an earlier model's callback.
            btnCancel.onClick.RemoveAllListeners();
            DOTween.Kill(this);
            if (model.IsSelfDelegated)
            {
                selfDelegatedView.SetActive(true);
                App.audioPlayer.PlayOneShot(appearAudioClip, AudioSourceType.Sound);
                animator.SetTrigger(appearTrigerName);
                btnCancel.onClick.AddListener(() =>
                {
                    // onCancel is checked at click time, so a null callback makes the button do
                    // nothing.
                    if (model.onCancel != null)
                    {
                        model.onCancel();
                    }
                });
            }
            else
            {
                App.audioPlayer.PlayOneShot(disappearAudioClip, AudioSourceType.Sound);

                animator.SetTrigger(disappearTrigerName);
                // The delay equals disappearClip.length, so the panel is deactivated only after
                // the animation has had time to play. SetId(this) lets the next update cancel the
                // delay.
                DOTween.Sequence().AppendInterval(disappearClip.length).AppendCallback(() =>
                {
                    selfDelegatedView.SetActive(false);
                }).SetId(this);
            }

            if (hiddenWhenDelegating != null)
            {
                foreach (var c in hiddenWhenDelegating)
                {
                    if (c != null)
                    {
                        c.SetActive(!model.IsSelfDelegated);
                    }
                }
            }
        }

        public void Clean()
        {
            // Hides the panel at once, with no sound or animation.
            selfDelegatedView.SetActive(false);
        }
    }
}
