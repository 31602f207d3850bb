/*
 * Shows a detail view for one seated player. It fades out chosen canvas groups, switches to that
 * seat's closeup camera, turns the avatar toward the main camera and animates an info panel in at
 * a seat-specific spot. Show and Hide share _isShowing, the current camera and the running tweens
 * and coroutines: a new Show cancels a pending delayed hide, and each fade kills the previous one.
 * Hiding resets the avatars at once but delays the camera release, the camera restore and the
 * panel fade-out, after which the object deactivates itself. Releasing the left mouse button while
 * shown starts that delayed hide.
 */
using System;
using System.Linq;
using Cheers;
using Common;
using Common.GameModel.View;
using Components.Cam;
using Components.PlayerInfo;
using Components.UI;
using Components.UIAnimation;
using DG.Tweening;
using GameBase;
using GameBase.EngineImport;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarDetail : MonoBehaviour
    {
        /// <summary>
        /// Seconds each canvas group takes to fade in FadeHideObjs.
        /// </summary>
        public float showAnimTime = 0.3f;
        /// <summary>
        /// Seconds between a mouse release and the camera release and fade-out.
        /// </summary>
        public float hideDelay = 0.5f;
        public float lookAtCamDuration = 1;
        [SerializeField]
        private UI.VersusScreen.VersusInfo _info;
        [SerializeField]
        private RectTransform[] _seatRects;
        [SerializeField]
        private CanvasGroup[] _hideObjects;
        [SerializeField]
        private Camera[] _disableCameras;
        [SerializeField]
        private Canvas _worldUi;
        private bool _isShowing;
        private Tween _infoTween;
        private Sequence _hideObjTween;
        /// <summary>
        /// Looked up on every access and may be null, so Show and Hide check it before touching
        /// avatars.
        /// </summary>
        private Common.RoomPlayerAvatar avatars => Common.RoomPlayerAvatar.GetInstance(false);

        private Coroutine _cAvatarRndAnim;
        private Coroutine _cDelayedHide;


        private IPriorityCamera _currentCamera;

        //资料预览
        public PlayerInfoViewModel testModel;
        
        /// <summary>
        /// Starts inactive unless Show has already run, so the panel appears only through Show.
        /// </summary>
        private void Awake()
        {
            if (!_isShowing)
                gameObject.SetActive(false);
        }

        /// <summary>
        /// Disabling while shown hides with no delay.
        /// </summary>
        private void OnDisable()
        {
            Hide(0f);
        }

        private void Update()
        {
            // Keeps the world-space canvas rendered by whichever camera is currently main,
            // following any change of main camera.
            if (_worldUi.worldCamera != Camera.main)
            {
                _worldUi.worldCamera = Camera.main;
            }

            if (_isShowing && Input.GetMouseButtonUp(0))
                Hide(hideDelay);
        }

        /// <summary>
        /// Shows only when the view hub has cached info for this seat; the seat number is cast
        /// directly to TSeatType.
        /// </summary>
        public void Show(int seat)
        {
            var viewHub = PlayerViewHub.Instance;
            if (viewHub != null && viewHub.Cache.ContainsKey(seat))
                Show((PlayerInfoViewModel)viewHub.Cache[seat], (TSeatType)seat);
        }

        /// <summary>
        /// A main camera is required because it becomes the avatar's look target; without one the
        /// call does nothing.
        /// </summary>
        public void Show(PlayerInfoViewModel infoModel, TSeatType seat)
        {
            if (Camera.main == null)
                return;

            // Stops a hide still waiting out its delay, so it cannot close this new showing.
            if (_cDelayedHide != null)
            {
                StopCoroutine(_cDelayedHide);
                _cDelayedHide = null;
            }

            _isShowing = true;
            gameObject.SetActive(true);

            // The cameras in _disableCameras are switched off only after the groups have finished
            // fading to zero.
            FadeHideObjs(0f, () =>
            {
                _disableCameras.ForEach(cam => cam.enabled = false);
            });
            var camManager = CameraManager.CurrentInstance;
            var cam = camManager.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarCloseup((int)seat));
            camManager.Require(cam);

            // The previous camera is disposed after the new one is required, so switching seats
            // while shown leaves this view holding one camera.
            if (_currentCamera != null)
            {
                camManager.Dispose(_currentCamera);
            }
            _currentCamera = cam;
            
            if (avatars != null)
            {
                var avt = avatars.Avatars[(int)seat];
                avt.LookAt(Camera.main.transform, lookAtCamDuration);
                avt.anim.PlayGesture(AvatarGesture.GestureUI);
            }

            // For a seat outside _seatRects the panel keeps its last placement.
            if (seat >= 0 && (int)seat < _seatRects.Length)
            {
                var infoRect = _info.transform as RectTransform;
                var destRect = _seatRects[(int)seat];
                infoRect.anchoredPosition3D = destRect.anchoredPosition3D;
                infoRect.localRotation = destRect.localRotation;
            }
            FadeInfo(true, infoModel, null);
        }

        public void Hide(float delay) => Hide(delay, null);
        /// <summary>
        /// Returns at once unless showing, so repeated mouse-up frames start only one hide. The
        /// avatars reset now; the camera release and DoHide follow after the delay, or run
        /// immediately when the component is not active and enabled and so cannot start a
        /// coroutine.
        /// </summary>
        public void Hide(float delay, Action callback)
        {
            if (!_isShowing) 
                return;

            _isShowing = false;
            Action release = () =>
            {
                _cDelayedHide = null;
                if (_currentCamera != null)
                {
                    CameraManager.FindInstance.Dispose(_currentCamera);
                    _currentCamera = null;
                }
                DoHide();
            };
            if (isActiveAndEnabled)
                _cDelayedHide = StartCoroutine(PureCoroutine.Delay(release, delay));
            else
                release();

            if (_cAvatarRndAnim != null)
            {
                StopCoroutine(_cAvatarRndAnim);
                _cAvatarRndAnim = null;
            }
            
            if (avatars != null)
            {
                avatars.Avatars.ForEach(c =>
                {
                    c.LookAt(null);
                    c.anim.PlayGesture(AvatarGesture.EndUI);
                });
            }
        }

        /// <summary>
        /// Reverses Show: cameras back on, groups faded to full, panel played out, then the object
        /// deactivates.
        /// </summary>
        private void DoHide()
        {
            _disableCameras.ForEach(cam => cam.enabled = true);
            FadeHideObjs(1f, null);
            FadeInfo(false, null, () =>
            {
                gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Each call kills the previous panel tween without completing it, so that tween's
        /// OnComplete never runs; a hide interrupted by a show therefore does not deactivate the
        /// object. On show the model is applied before the in-animation, and on hide after the
        /// out-animation, so the content stays visible while it fades. Without a playlist, the
        /// model and callback are applied at once.
        /// </summary>
        private void FadeInfo(bool show, PlayerInfoViewModel model, Action afterCallback)
        {
            if (_infoTween != null)
            {
                _infoTween.Kill(false);
                _infoTween = null;
            }

            void execCallback()
            {
                 afterCallback?.Invoke();
            }

            var playlist = _info.GetComponent<UIAnimationInOutPlaylist>();
            if (playlist != null)
            {
                if (show)
                {
                    _info.UpdateModel(model);
                    _infoTween = playlist.PlayIn().tween.OnComplete(() =>
                    {
                        execCallback();
                    });
                }
                else
                {
                    _infoTween = playlist.PlayOut().tween.OnComplete(() =>
                    {
                        _info.UpdateModel(model);
                        execCallback();
                    });
                }
            }
            else
            {
                _info.UpdateModel(model);
                execCallback();
            }
        }

        private void KillHideObjTween()
        {
            if (_hideObjTween != null)
            {
                _hideObjTween.Kill(false);
                _hideObjTween = null;
            }
        }
        /// <summary>
        /// Joins every group's fade into one sequence so they run in parallel; onComplete runs when
        /// the sequence ends, and killing the earlier sequence first drops its callback.
        /// </summary>
        private void FadeHideObjs(float alpha, TweenCallback onComplete)
        {
            KillHideObjTween();
            _hideObjTween = DOTween.Sequence();
            _hideObjects.ForEach(obj =>
            {
                _hideObjTween.Join(obj.DOFade(alpha, showAnimTime));
            });

            _hideObjTween.OnComplete(onComplete);
        }
            
        /// <summary>
        /// Test entries that show testModel on seats 0 to 3.
        /// </summary>
        [ClickMe]
        private void TestShowOnSeat0() => Show(testModel, 0);
        [ClickMe]
        private void TestShowOnSeat1() => Show(testModel, (TSeatType)1);
        [ClickMe]
        private void TestShowOnSeat2() => Show(testModel, (TSeatType)2);
        [ClickMe]
        private void TestShowOnSeat3() => Show(testModel, (TSeatType)3);
    }
}
