/*
 * Shows a fading portrait of one seated player's avatar, using an Animator bool for the fade and a
 * UI3DRenderer that follows one point of interest on that avatar. Show starts ShowCo, which first
 * hides a portrait of a different avatar set or seat, then fades in and can schedule Hide after a
 * duration. Hide runs HideCo, which fades out and clears the render target. The coroutines run on
 * AppController.Instance rather than on this component, and _fadeCor and _waitHideCor hold the
 * running ones so that each new call can stop them first.
 */
using System.Collections;
using Cheers;
using Common;
using Components.Attributes;
using Components.Avatar;
using Components.UI;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Portrait {
    public class Portrait : MonoBehaviour {
        #region 成员

        public AvatarPoi.Interest followPoi = AvatarPoi.Interest.BodyRoot;
        public float fadeTime = 0.3f;
        public UI3DRenderer display;
        [SerializeField] private Animator animator;
        [SerializeField, AllowNone] private GameObject textGO;
        [SerializeField, AllowNone] private Text text;

        #endregion

        #region 私有成员

        private RoomPlayerAvatar _avatars;
        private GameBase.TSeatType _seat = GameBase.TSeatType.stInvalid;

        private Coroutine _fadeCor;
        private Coroutine _waitHideCor;
        private bool _isShown;

        #endregion

        #region 相关方法

        private void PlayFadeAnim(bool isIn, System.Action next) {
            AppController.Instance.StartCoroutine(PlayFadeAnimCo(isIn, next));
        }

        /// <summary>
        /// Sets the animator's IsShown bool, then waits fadeTime seconds (0.3 by default) as the
        /// fade length before calling next.
        /// </summary>
        private IEnumerator PlayFadeAnimCo(bool IsIn, System.Action next) {
            animator.SetBool("IsShown", IsIn);
            yield return new WaitForSeconds(fadeTime);
            next?.Invoke();
        }

        private void StopFadingAnim() {
            if (_fadeCor == null)
                return;
            AppController.Instance.StopCoroutine(_fadeCor);
            _fadeCor = null;
        }

        /// <summary>
        /// A duration of zero or less schedules nothing, so the portrait stays until Hide is
        /// called; a duration of 2 hides it about two seconds after the fade-in.
        /// </summary>
        private void BeginWaitToHide(float duration) {
            if (duration <= 0)
                return;
            _waitHideCor = AppController.Instance.StartCoroutine(PureCoroutine.Delay(() => { Hide(); }, duration));
        }

        private void StopWaitToHide() {
            if (_waitHideCor != null)
                AppController.Instance.StopCoroutine(_waitHideCor);
            _waitHideCor = null;
        }

        #endregion

        #region 对外接口

        [SerializeField] private float _testDuration = 2;

        public void Show(RoomPlayerAvatar avatars, GameBase.TSeatType seat, float duration, System.Action onShown, string text = null) {
            gameObject.SetActive(true);
            StopFadingAnim();
            _fadeCor = AppController.Instance.StartCoroutine(ShowCo(avatars, seat, duration, onShown));
            // The caption is turned off first and shown again only for non-empty text; both textGO
            // and text must be assigned for any of this to run.
            if (textGO && this.text) {
                textGO.SetActive(false);
                if (!string.IsNullOrEmpty(text)) {
                    textGO.SetActive(true);
                    this.text.text = text;
                }
            }
        }

        private IEnumerator ShowCo(RoomPlayerAvatar avatars, GameBase.TSeatType seat, float duration, System.Action onShown) {
            // Switching to another avatar set or seat waits for the old portrait to fade out
            // before the new one is set up.
            if (avatars != _avatars || seat != _seat)
                yield return HideCo();
            StopWaitToHide();
            // When the same avatar set and seat are already shown, the fade-in is skipped and only
            // the auto-hide timer is restarted.
            if (!_isShown) {
                _avatars = avatars;
                _seat = seat;
                if (avatars != null) {
                    // The seat value is used directly as the index into Avatars.
                    var player = avatars.Avatars[(int) seat];
                    if (player != null && player.isValid)
                        display.runtimeTargetObj = player.poi[followPoi];
                }

                yield return PlayFadeAnimCo(true, null);
            }
            _isShown = true;
            BeginWaitToHide(duration);
            onShown?.Invoke();
        }

        [ClickMe]
        public void Hide() {
            StopFadingAnim();
            if (_isShown) {
                _fadeCor = AppController.Instance.StartCoroutine(HideCo());
            }
        }

        private IEnumerator HideCo() {
            StopWaitToHide();
            _isShown = false;
            if (_seat >= 0) {
                _seat = GameBase.TSeatType.stInvalid;
                yield return PlayFadeAnimCo(false, null);
                display.runtimeTargetObj = null;
            }
        }

        #endregion

        #region 测试

        [Header("测试用"), AllowNone, SerializeField]
        private RoomPlayerAvatar _testAvatars;

        [SerializeField]
        private int _testSeat;
        [SerializeField]
        private string _testText;

        [ClickMe]
        private void TestShow() {
            Show(_testAvatars, (GameBase.TSeatType) _testSeat, _testDuration, null, _testText);
        }

        #endregion
    }
}
