/*
 * Drives one microphone indicator: it reacts to model updates, plays animator states and scale
 * changes, and draws a voice level column. UpdateView ignores models whose index differs from this
 * view's index. A model with onlyUpdateView set changes only the animation or the MicOn/Mute
 * flags. Any other model shows or hides the object, binds the click handler and points the tip at
 * the main camera. The last fully applied model is kept so that its onDisable callback runs when
 * the object is disabled.
 */
using System;
using System.Threading.Tasks;
using Components.Attributes;
using Components.Audio;
using Components.Cam;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using static DebugWrapper;

namespace Components.RTCService
{
    public class MicrophoneView : ModelingView<MicrophoneView.Model>
    {
        [SerializeField] private FlagView clickArea = null;
        /// <summary>
        /// Lets several microphone views share one model stream; each applies only models carrying
        /// its own index.
        /// </summary>
        [SerializeField] private int index = 0;
        [SerializeField] private Animator animator = null;
        [SerializeField] private AudioClip clickAudioClip = null;
        /// <summary>
        /// Optional; when set, it is pointed at the current main camera on each full update.
        /// </summary>
        [SerializeField, AllowNone] private LookAtCameraTool tipLookAtTool = null;
        [SerializeField]
        private float enlargeFactor = 1.8f;
        [SerializeField] private float superEnlargeFactor = 2.8f;
        [SerializeField] private Transform audioColumnTr = null;
        [SerializeField] private Vector3 audioColumnBasePosition = Vector3.zero;
        [SerializeField] private Vector3 audioColumnTopPosition = Vector3.zero;
        /// <summary>
        /// Set only by full updates, not by onlyUpdateView updates; OnDisable reads it.
        /// </summary>
        private Model _model;
        /// <summary>
        /// Resting scale set by the Enlarge, SuperEnlarge and Shrink cases; the DOPunch tween
        /// restores it when the punch is killed or ends.
        /// </summary>
        private Vector3 _localScale = Vector3.one;

        private static readonly int MicOn = Animator.StringToHash("MicOn");
        private static readonly int Mute = Animator.StringToHash("Mute");
        private static readonly int Flashing = Animator.StringToHash("Flashing");
        private static readonly int ShutDown = Animator.StringToHash("ShutDown");
        private static readonly int VoiceBar = Animator.StringToHash("VoiceBar");

        public override Task UpdateView(Model model)
        {
            // Models aimed at another index are dropped, so they change nothing here.
            if (model.index != index) return Task.CompletedTask;
            if (model.onlyUpdateView)
            {
                // AnimType.Unknown is 0, so any named animation takes this branch; otherwise the
                // MicOn and Mute booleans are copied from the model.
                if (model.animType > 0)
                    ChangeAnimState(model.animType, model.animParam);
                else
                {
                    animator.SetBool(MicOn, model.opened);
                    animator.SetBool(Mute, model.muted);
                }

                return Task.CompletedTask;
            }

            // A hidden model deactivates the object but leaves the stored model and click listener
            // as they were.
            if (!model.isShow)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            _model = model;
            gameObject.SetActive(true);
            // Replaces any earlier click listener, so repeated full updates never stack handlers.
            clickArea.SetSingleListener(() =>
            {
                model.onClick?.Invoke();
                App.audioPlayer.PlayOneShot(clickAudioClip, AudioSourceType.Sound);
            });

            // The camera manager may be missing or have no current camera; in that case the tip
            // keeps its previous target.
            var camera = CameraManager.FindInstance?.CurrentMainCamera;
            if (camera != null && tipLookAtTool != null)
            {
                tipLookAtTool.cameraTrans = camera.transform;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps an AnimType to a scale or animator change; values with no case here leave the view
        /// unchanged.
        /// </summary>
        private void ChangeAnimState(AnimType modelAnimType, float animParam = 0f)
        {
            switch (modelAnimType)
            {
                case AnimType.Enlarge:
                    _localScale = Vector3.one * enlargeFactor;
                    transform.localScale = _localScale;
                    break;
                case AnimType.SuperEnlarge:
                    _localScale = Vector3.one * superEnlargeFactor;
                    transform.localScale = _localScale;
                    break;
                case AnimType.Shrink:
                    _localScale = Vector3.one;
                    transform.localScale = _localScale;
                    break;
                case AnimType.Flashing:
                    animator.SetTrigger(Flashing);
                    break;
                case AnimType.ShutDown:
                    // ShutDown plays only while MicOn is set, so a second ShutDown in a row does
                    // nothing.
                    if (!animator.GetBool(MicOn)) break;
                    animator.SetBool(MicOn, false);
                    animator.SetTrigger(ShutDown);
                    SetAudioColumn(animParam);
                    break;
                case AnimType.DOPunch:
                    // Killing a running punch fires its OnKill, which resets the scale before the
                    // new punch starts from the resting size.
                    transform.DOKill();
                    transform.DOPunchScale(new Vector3(0.05f, 0.15f, 0.05f), 0.8f, 20, 1).OnKill(() =>
                    {
                        transform.localScale = _localScale;
                    });
                    break;
                case AnimType.Speaking:
                    SetAudioColumn(animParam);
                    break;
            }
        }

        private void SetAudioColumn(float audioColumn)
        {
            // Linear map of the level: 0.5 gives a Y scale of 0.5 and a position halfway between
            // the base and top positions; 0 and 1 give the base and top positions.
            audioColumnTr.localScale = new Vector3(1f, audioColumn, 1f);
            audioColumnTr.localPosition = audioColumnBasePosition +
                                          (audioColumnTopPosition - audioColumnBasePosition) * (audioColumn);
            animator.SetFloat(VoiceBar, audioColumn);
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public int index;
            public Action onClick;
            public Action onDisable;
            /// <summary>
            /// When true, only the animation fields or the opened/muted flags are used; isShow and
            /// onClick are ignored.
            /// </summary>
            public bool onlyUpdateView;
            public bool opened;
            public bool muted;
            public AnimType animType;
            /// <summary>
            /// Level passed to the ShutDown and Speaking cases.
            /// </summary>
            public float animParam;
        }

        public enum AnimType
        {
            Unknown,
            MicOn,
            MicOff,
            Mute,
            Unmute,
            Enlarge,
            Shrink,
            Flashing,
            ShutDown,
            DOPunch,
            SuperEnlarge,
            Speaking
        }

        /// <summary>
        /// Lets the owner of the last fully applied model react when this view is disabled.
        /// </summary>
        private void OnDisable()
        {
            _model?.onDisable?.Invoke();
        }
    }
}
