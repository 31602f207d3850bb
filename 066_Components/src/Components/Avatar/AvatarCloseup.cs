/*
 * Turns a press on a player's seat image into a temporary avatar closeup. Pressing switches to
 * that seat's closeup camera, turns the avatar toward it, plays a gesture and slides in the player
 * info panel; releasing undoes all of it. Init must run first, since it wires the press, release
 * and drag events on one tap capture per seat, and the model from UpdateModel then decides whether
 * a closeup may open. A timer running beside the press decides whether the release is reported as
 * a click or a long press. A progress ring, published through the view-model bus, follows the
 * press and is cleared on release, drag end or disable, and the closeup also closes when the model
 * forbids it or world selection leaves its Selecting phase.
 */
using System;
using Cheers;
using Common;
using Common.GameModel;
using Common.GameModel.View;
using Components.Attributes;
using Components.Audio;
using Components.Cam;
using Components.DataCenter;
using static Components.LongPress.Scripts.AnimationProgressView;
using Components.LongPress.Scripts;
using Components.PlayerInfo;
using Components.Topic;
using Components.Topic.ActionTopic;
using Components.UI;
using Components.UIAnimation;
using Components.WorldInput;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using MoreMountains.NiceVibrations;
using UniRx;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarCloseup : ModelingViewInTime<AvatarCloseupModel>, IPlayerInfoSubView
    {
        /// <summary>
        /// Path, relative to each seat child of the transform passed to Init, of the object that
        /// carries that seat's tap capture.
        /// </summary>
        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        private string viewPath = "Base/ImageName";


        /// <summary>
        /// Seconds a press must last to be reported as a long press; a release before then is
        /// reported as a click.
        /// </summary>
        [SerializeField]
        private float pressTime = 0.5f;

        /// <summary>
        /// Duration of the progress ring shown at press down; when the ring completes, the
        /// long-press sound, topic and finished effect fire.
        /// </summary>
        [SerializeField]
        private float pressUIShowDuration = 0.2f;

        [AllowNone]
        [SerializeField]
        private AudioClip longPressAudioClip;

        /// <summary>
        /// True while a ring published by this view may still be on screen, so closing it publishes
        /// one hide message rather than one per call.
        /// </summary>
        private bool _isShowingUIEffect;

        [SerializeField]
        private PlayerPanelView playerInfo;

        [SerializeField]
        private UIAnimationInOutPlaylist playerInfoAnim;

        /// <summary>
        /// Panel placements keyed by table angle; ShowCloseup picks the entry whose key matches the
        /// pressed seat's angle.
        /// </summary>
        [SerializeField]
        private IntToRectTransform[] playerInfoAnchor;

        public float lookAtCamDuration = 1;

        /// <summary>
        /// Set by ShowCloseup and cleared by HideCloseup; Update and UpdateModel check it so that
        /// they only hide a closeup that is open.
        /// </summary>
        private bool isShowing = false;

        private AvatarCloseupModel viewModel;

        /// <summary>
        /// Closeup camera required by this view; it is disposed when a new one replaces it and on
        /// hide, so this view holds at most one at a time.
        /// </summary>
        private IPriorityCamera _currentCamera;
        private UITapCaptureAdvance[] trigger;
        
        /// <summary>
        /// Expects trans to have at least playerCount children, child i being seat i, each with a
        /// tap capture at viewPath.
        /// </summary>
        public void Init(Transform trans, int playerCount)
        {
            trigger = new UITapCaptureAdvance[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                trigger[i] = trans.GetChild(i).Find(viewPath).GetComponent<UITapCaptureAdvance>();
                // Old press and release listeners are removed so a second Init does not stack
                // handlers; drag listeners are only added.
                trigger[i].MouseDownEvent.RemoveAllListeners();
                trigger[i].MouseUpEvent.RemoveAllListeners();
                
                // Per-iteration copy of the index so each closure keeps its own seat instead of
                // the loop's final value.
                var idx = i;
                // Shared by this seat's down and up handlers: non-null means the long-press timer
                // is still pending.
                IDisposable pressHandle = null;
                trigger[i].MouseDownEvent.AddListener(p =>
                {
                    // After pressTime seconds the press is logged as a long press and the handle
                    // is cleared, so the later release does not also log a click.
                    pressHandle = Observable.Timer(TimeSpan.FromSeconds(pressTime))
                        .Subscribe(_ =>
                        {
                            // 长按事件触发
                            App.uniReport.Report(new[] { "AvatarCloseUp", "LongPress" }, 0f);
                            // 长按触发后清除长按引用，不再关闭
                            pressHandle = null;
                        });
                    // The closeup opens at press down, not after the timer; the timer only changes
                    // what is reported.
                    ShowCloseup(idx);
                    _isShowingUIEffect = true;
                    // Progress ring at the press point; its ShowComplete runs after
                    // pressUIShowDuration, independently of pressTime.
                    App.viewModelPubsub.Publish(new AnimationProgressView.Model()
                    {
                        ShowType = LongPressShowType.Progress,
                        DelayShow = 0,
                        Duration = pressUIShowDuration,
                        IsShow = true,
                        ShowPosition = p.pressPosition,
                        ShowComplete = () =>
                        {
                            if (longPressAudioClip != null)
                            {
                                App.audioPlayer.PlayOneShot(longPressAudioClip);
                            }
                            App.Topics.Publish(new ActionLongPressTopic(LongPressId.AvatarPanel, ExtendGlobalDataCenter.GetBasicContext(App.database)));

                            // Swaps the ring for the finished effect, which RepeatCheck keeps
                            // alive only while this seat is still held.
                            App.viewModelPubsub.Publish(new AnimationProgressView.Model()
                            {
                                ShowType = LongPressShowType.Finished,
                                DelayShow = 0,
                                IsShow = true,
                                ShowPosition = p.pressPosition,
                                ShowDefaultEffect = true,
                                RepeatCheck = RepeatCheck(idx),
                                
                            });
                        }
                    });
                });
                // On a release before pressTime the pending timer is disposed and a click is
                // logged; in every case the closeup and ring then close.
                trigger[i].MouseUpEvent.AddListener(p =>
                {
                    //关闭长按事件
                    if (pressHandle != null)
                    {
                        App.uniReport.Report(new[] { "AvatarCloseUp", "Click" }, 0f);
                        pressHandle.Dispose();
                        pressHandle = null;
                    }
                    HideCloseup();
                    CloseLongPressEffectUI();
                });

                // Dragging republishes the finished effect at the current pointer position, so the
                // effect follows the drag.
                trigger[i].MouseDragEvent.AddListener(p =>
                {
                    App.viewModelPubsub.Publish(new AnimationProgressView.Model()
                    {
                        ShowType = LongPressShowType.Finished,
                        DelayShow = 0,
                        IsShow = true,
                        ShowPosition = p.position,
                        ShowDefaultEffect = true,
                        RepeatCheck = RepeatCheck(idx)
                    });
                });
                
                trigger[i].MouseEndDragEvent.AddListener(p =>
                {
                    CloseLongPressEffectUI();
                });
            }
        }

        /// <summary>
        /// Builds the keep-alive test for a seat's effect: on mobile it needs a touch still down
        /// and the seat object active in the hierarchy, elsewhere only the active object, and any
        /// exception counts as false.
        /// </summary>
        private Func<bool> RepeatCheck(int idx)
        {
            return () =>
            {
                try
                {
                    if (FeatureConfig.IsMobile)
                    {
                        return Input.touchCount > 0 && trigger[idx].gameObject.activeInHierarchy;
                    }
                    else
                    {
                        return trigger[idx].gameObject.activeInHierarchy;
                    }
                }
                catch (Exception e)
                {
                    return false;
                }
            };
        }
  

        private void CloseLongPressEffectUI()
        {
            if (!_isShowingUIEffect)
            {
                return;
            }
            _isShowingUIEffect = false;
            App.viewModelPubsub.Publish(new AnimationProgressView.Model()
            {
                IsShow = false
            });
        }
        
        /// <summary>
        /// Stores the latest model and closes an open closeup as soon as the model says it can no
        /// longer be seen.
        /// </summary>
        protected override void UpdateModel(AvatarCloseupModel model, ref float timeTaken)
        {
            viewModel = model;
            if(isShowing && !viewModel.canSeeCloseup)
                HideCloseup();
        }

        void Update()
        {
            // 设置锁定摄影机状态并且当前是解锁状态时关闭Closeup
            if (isShowing && App.WorldInputManager.selectStatus.GetSelectPhase() != SelectPhase.Selecting)
            {
                HideCloseup();
            }
        }
        
        /// <summary>
        /// Returns early when the model forbids a closeup or no camera manager exists. Otherwise it
        /// switches off the UI camera for the duration and sets isShowing only once everything is
        /// in place.
        /// </summary>
        void ShowCloseup(int viewIdx)
        {
            if(!viewModel.canSeeCloseup)
                return;
            
            var camManager = CameraManager.CurrentInstance;
            var avt = RoomPlayerAvatar.GetInstance(false).Avatars[viewIdx];
            var pInfo = PlayerViewHub.Instance.Cache[viewIdx];

            if (camManager == null)
                return;

            camManager.UICamera.enabled = false;

            var camPreset = CameraPresetHelper.RoomAvatarCloseup(viewIdx);
            var cam = camManager.CameraIdHub.GetCamera(camPreset);
            camManager.Require(cam);

            // A camera still held from an earlier press is disposed only after the new one has
            // been required.
            if (_currentCamera != null)
            {
                camManager.Dispose(_currentCamera);
            }
            _currentCamera = cam;

            MMVibrationManager.Haptic(HapticTypes.HeavyImpact);

            avt.LookAt(camManager.CurrentMainCamera.transform, lookAtCamDuration);
            avt.anim.PlayGesture(AvatarGesture.GestureUI);
            playerInfo.Show(pInfo);
            var infoRect = playerInfo.transform as RectTransform;
            // The seat index is converted to a table angle, so the panel placement is chosen by
            // angle rather than by raw index.
            var angle = TableUtils.ViewSeatToAngleIdx(viewIdx);
            var anchorRect = Array.Find(playerInfoAnchor, anchor => anchor.key == angle).value;
            infoRect.anchoredPosition3D = anchorRect.anchoredPosition3D;
            infoRect.localRotation = anchorRect.localRotation;
            
            playerInfoAnim.PlayIn();

            isShowing = true;
        }

        /// <summary>
        /// The isShowing guard makes repeated release or per-frame checks undo the closeup only
        /// once. Every avatar, not only the shown one, drops its look target and ends its UI
        /// gesture.
        /// </summary>
        void HideCloseup()
        {
            if (!isShowing)
                return;

            isShowing = false;

            var camManager = CameraManager.CurrentInstance;
            camManager.UICamera.enabled = true;
            if (_currentCamera != null)
            {
                camManager.Dispose(_currentCamera);
                _currentCamera = null;
            }

            RoomPlayerAvatar.GetInstance(false).Avatars.ForEach(c =>
            {
                c.LookAt(null);
                c.anim.PlayGesture(AvatarGesture.EndUI);
            });

            playerInfoAnim.PlayOut();
        }

        /// <summary>
        /// Clears a ring left on screen if the view is disabled in the middle of a press.
        /// </summary>
        private void OnDisable()
        {
            CloseLongPressEffectUI();
        }
    }
}
