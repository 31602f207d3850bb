/*
 * Drives a start/queue button from a model that sets visibility, label, animator trigger, optional
 * rocket and scan effects, a move between home and room placement, friend or normal decorations,
 * player icons and the tap handler. It remembers the last mode and the last fired trigger so
 * repeated models do not restart animations. DOTween ids (the game object, the transform, the
 * rocket) let earlier tweens be killed before new ones start. QueueSuccessThenHide shows the
 * success state and then hides the object after one second.
 */
using System;
using System.Collections.Generic;
using Components.AnimationTool;
using Components.Audio;
using Components.Config;
using Components.ServerEvent.View;
using DG.Tweening;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine;

namespace Components.View
{
    public class StartOrQueueView : ModelingViewInTime<StartOrQueueView.Model>
    {
        #region SerializeData

        [SerializeField] protected TapDelegate tapBtn;
        [SerializeField] protected TextMesh[] texts;
        [SerializeField] protected Animator animator;
        [SerializeField] protected GameObject[] normalGos;
        [SerializeField] protected GameObject[] friendGos;

        [SerializeField] private TransformConfig homeTrans;
        [SerializeField] private TransformConfig roomTrans;
        [SerializeField] private float transChangeTime = 0.3f;

        [SerializeField] private SpriteRenderer spriteProgress;
        [SerializeField] private GameObject[] goPlayers;
        
        [SerializeField] private GameObject goFlyingRocket;
        #endregion

        private static readonly int AngleShaderPropId = Shader.PropertyToID("_Angle");
        private static readonly int StartAnimId = Animator.StringToHash("Start");
        private static readonly int QueueAnimId = Animator.StringToHash("Queue");

        [Serializable]
        public class Model
        {
            public Mode mode;
            public int scanPlayerCount;

            public Action onClick;
            public bool isFriendGame;
            public bool isInHome;
            public bool isGlobalQueue;

            public string text;
        }

        public enum Mode
        {
            Hide = -1,
            Start = 0,
            Queue = 1,
            QueueSuccess = 2,
            QueueSuccessThenHide = 3
        }

        /// <summary>
        /// Null means nothing applied yet, so the first visible model always fires its trigger.
        /// </summary>
        private Mode? _lastMode = null;
        private int? _lastAnim = null;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            var mode = model.mode;
            switch (mode)
            {
                case Mode.Hide:
                    // Clearing the trigger memory makes the next visible model fire its animation
                    // even when it is the same one as before.
                    _lastAnim = null;
                    _lastMode = mode;
                    gameObject.SetActive(false);
                    ActiveRocketAnim(false);
                    StartOrStopScanAnim(false);
                    DOTween.Kill(gameObject, false);
                    // The early return skips the placement tween, the decorations and the tap
                    // handler, and _lastMode is set here because the shared assignment below is
                    // never reached.
                    return;
                case Mode.Start:
                case Mode.Queue:
                case Mode.QueueSuccessThenHide:
                case Mode.QueueSuccess:
                {
                    var isHideChange = mode == Mode.QueueSuccessThenHide;
                    // A repeated QueueSuccessThenHide is ignored so its one-second hide timer is
                    // not restarted. Any other mode, or the first QueueSuccessThenHide, redoes the
                    // visible setup.
                    if (_lastMode != Mode.QueueSuccessThenHide || !isHideChange)
                    {
                        gameObject.SetActive(true);

                        var isStart = mode == Mode.Start;
                        var isQueue = mode == Mode.Queue;
                        // With no model text, Start shows 开始, Queue shows 取消, and both success
                        // modes show 成功.
                        var text = model.text ?? (isStart ? "开始" : isQueue ? "取消" : "成功");
                        texts.ForEach(x => x.text = text);

                        // Only two triggers exist. Every mode other than Start uses Queue, so
                        // going from Queue to QueueSuccess fires nothing new.
                        var anim = isStart ? StartAnimId : QueueAnimId;
                        if (_lastAnim != anim)
                        {
                            _lastAnim = anim;
                            animator.SetTrigger(anim);
                        }

                        var isGlobal = model.isGlobalQueue;
                        // The rocket appears only for a global queue in Start, and the scan only
                        // for a global queue in Queue, so both success modes turn both off.
                        ActiveRocketAnim(isGlobal && isStart);
                        StartOrStopScanAnim(isGlobal && isQueue);

                        // Kills any pending hide sequence tagged with this game object, so a newly
                        // shown mode cancels an earlier QueueSuccessThenHide timer.
                        DOTween.Kill(gameObject, false);
                        if (isHideChange)
                        {
                            DOTween.Sequence()
                                .AppendInterval(1F)
                                .AppendCallback(() =>
                                {
                                    gameObject.SetActive(false);
                                })
                                .SetId(gameObject);
                        }
                    }

                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }
            _lastMode = mode;

            var config = new TransformAnimationConfig();
            var t = transform;
            // The placement tween is tagged with the transform and killed first, so a quick
            // home/room switch starts from the current pose instead of stacking tweens.
            DOTween.Kill(t, false);
            config.DoLocalTransform(t, model.isInHome ? homeTrans : roomTrans, transChangeTime)
                .SetId(t);

            normalGos.ForEach(go => go.SetActive(!model.isFriendGame));
            friendGos.ForEach(go => go.SetActive(model.isFriendGame));
            // Shows the first scanPlayerCount icons. With 5 icons and a count of 2, indices 0 and
            // 1 are on and 2 to 4 are off, and zero or a negative count hides all of them.
            goPlayers.ForEach((go, i) => go.SetActive(i < model.scanPlayerCount));

            tapBtn.SetTapHandler(() =>
            {
                if (UIAudioClipCenter.Instance != null)
                {
                    // The click sound plays only when the audio clip center exists, and onClick is
                    // then called only if it is set.
                    App.audioPlayer.PlayOneShot(UIAudioClipCenter.Instance.Config.GetAudio(SelectableUIType.UI), AudioSourceType.BGM);
                }

                model.onClick?.Invoke();
            });
        }

        private void ActiveRocketAnim(bool enable)
        {
            // Returns when the rocket already has the wanted state, so a running spin is not
            // restarted.
            if (goFlyingRocket.activeSelf == enable) return;
            goFlyingRocket.SetActive(enable);
            if (enable)
            {
                var t = goFlyingRocket.transform;
                // Rotates 180 degrees every 3 seconds starting from zero, looping forever with
                // incremental loops so each turn continues from the last angle.
                t.DOLocalRotate(new Vector3(0,0,180), 3f, RotateMode.Fast)
                    .From(Vector3.zero, true, false)
                    .SetEase(Ease.Linear)
                    .SetLoops(-1, LoopType.Incremental)
                    .SetId(goFlyingRocket);

                // Pops the rocket in by scaling from zero over 0.2 s after a 0.2 s delay.
                t.DOScale(1, 0.2f).From(0, true).SetDelay(0.2f);
            }
            else
            {
                DOTween.Kill(goFlyingRocket);
            }
        }

        private Tweener _scanning = null;
        private void StartOrStopScanAnim(bool isStart)
        {
            if (!isStart)
            {
                spriteProgress.gameObject.SetActive(false);
                _scanning?.Kill();
                _scanning = null;
                return;
            }

            // A running scan is left alone, so repeated Queue models keep its progress.
            if (_scanning != null) return;

            // Renderer.material gives this renderer its own material instance, so the angle
            // changes touch only this sprite.
            var matProgress = spriteProgress.material;
            matProgress.SetFloat(AngleShaderPropId, 1.5f);
            // Moves _Angle from 1.5 to 3.5 over 5 seconds, restarting at 1.5 on each loop. The
            // sprite becomes visible only when the tween starts after its 0.2 s delay.
            _scanning = DOTween.To(() => matProgress.GetFloat(AngleShaderPropId),
                        t => matProgress.SetFloat(AngleShaderPropId, t), 3.5F, 5f)
                    .SetEase(Ease.Linear)
                    .SetLoops(-1)
                    .OnStart(() =>
                    {
                        spriteProgress.gameObject.SetActive(true);
                    })
                    .SetDelay(0.2f)
                ;
        }
    }
}
