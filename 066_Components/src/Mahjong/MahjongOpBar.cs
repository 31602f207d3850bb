/*
 * Drives the in-turn operation bar: eat, peng, gang, bu, win and cancel buttons plus a countdown.
 * ShowOperation sets which buttons are usable, stores a close callback, restarts the countdown and
 * sets the Animator's "Visible" flag. HideOperationBar stops the countdown and clears that flag. A
 * button press vibrates by operation type, raises OperationEvent and hides the bar; for anything
 * but a win, it also calls the stored callback 0.1 seconds later. The bu button is optional and
 * may be left unassigned.
 */
using System;
using System.Collections;
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong
{
    public class MahjongOpBar : MonoBehaviour
    {
        [Serializable]
        public enum Operation
        {
            Cancel,
            Eat,
            Peng,
            Gang,
            Bu,
            Win
        }

        /// <summary>
        /// Raised with the chosen operation. RequestOperation calls it without a null check, so a
        /// subscriber must be attached before any button is pressed.
        /// </summary>
        public Action<Operation> OperationEvent;

        [SerializeField] Button _btnEat,
            _btnPeng,
            _btnGang,
            _btnBu,
            _btnWin;

        [SerializeField] Text _txtTime;
        [SerializeField] Button _btnCancel;

        /// <summary>
        /// Seconds remaining at which the first clock warning sounds; each later warning comes 1.5
        /// seconds of countdown after the previous one.
        /// </summary>
        public float WarnTime;

        Coroutine m_timeDown;

        private Animator m_animator;

        /// <summary>
        /// Looked up once on first use and cached; it reads the Animator on this same GameObject.
        /// </summary>
        private Animator Animator
        {
            get
            {
                if (m_animator == null)
                {
                    m_animator = GetComponent<Animator>();
                }

                return m_animator;
            }
        }

        /// <summary>
        /// 显示听牌面板的回调
        /// </summary>
        private Action m_CloseCallback;

        protected virtual void Awake()
        {
            _btnEat.onClick.AddListener(() => { RequestOperation(Operation.Eat); });
            _btnPeng.onClick.AddListener(() => { RequestOperation(Operation.Peng); });
            _btnGang.onClick.AddListener(() => { RequestOperation(Operation.Gang); });
            _btnWin.onClick.AddListener(() => { RequestOperation(Operation.Win); });
            _btnCancel.onClick.AddListener(() => { RequestOperation(Operation.Cancel); });

            if (_btnBu != null)
            {
                _btnBu.onClick.AddListener(() => { RequestOperation(Operation.Bu); });
            }
        }

        public virtual void ShowOperation(float time, bool timeoutStillShow,
            bool eat, bool peng, bool gang, bool bu, bool win,
            bool cancel, Action closeCallback)
        {
            _btnEat.interactable = eat;
            _btnPeng.interactable = peng;
            _btnGang.interactable = gang;
            _btnWin.interactable = win;
            _btnCancel.interactable = cancel;

            // Kept until the next ShowOperation and invoked later by DelayShowListenCardView, not
            // when the bar hides.
            m_CloseCallback = closeCallback;

            if (_btnBu != null)
            {
                _btnBu.interactable = bu;
            }

            // Stopping every coroutine first cancels a countdown from an earlier call, so only one
            // countdown runs at a time.
            StopAllCoroutines();
            m_timeDown = StartCoroutine(BarCountDownCoroutine(time, 0.1f, timeoutStillShow));

            Animator.SetBool("Visible", true);
        }

        public virtual void HideOperationBar()
        {
            StopAllCoroutines();
            Animator.SetBool("Visible", false);
        }

        private IEnumerator BarCountDownCoroutine(float time, float duration, bool showWhenTimeout)
        {
            // Remaining time uses realtimeSinceStartup, so it ignores Time.timeScale, while the
            // 0.1-second wait between ticks runs on scaled time.
            var timeStart = Time.realtimeSinceStartup;

            var nextWarnTime = WarnTime;

            while (true)
            {
                var realTime = time - Time.realtimeSinceStartup + timeStart;

                // With WarnTime 5, warnings sound on the first ticks below 5, 3.5, 2 and 0.5
                // seconds remaining. At most one warning fires per tick.
                if (nextWarnTime > realTime)
                {
                    AudioSourceMgr.instance().playClockWarning(TSeatType.stBottom);
                    nextWarnTime -= 1.5f;
                }

                if (realTime < 0f)
                {
                    if (!showWhenTimeout)
                    {
                        // HideOperationBar calls StopAllCoroutines, which also ends this loop.
                        // With showWhenTimeout set, the loop keeps running and shows 0.
                        HideOperationBar();
                    }
                    else
                    {
                        _txtTime.text = "0";
                    }
                }
                else
                {
                    // Rounded up, so 2.3 seconds left shows "3", and the text reads "0" only once
                    // no time is left.
                    _txtTime.text = Mathf.CeilToInt(realTime).ToString();
                }

                yield return new WaitForSeconds(duration);
            }
        }

        private void RequestOperation(Operation op)
        {
            VibrateByOperationType(op);

            OperationEvent(op);
            HideOperationBar();

            // A win skips the callback. Every other choice, cancel included, triggers it 0.1
            // seconds later through Invoke, which StopAllCoroutines does not cancel.
            if (op != Operation.Win)
            {
                Invoke(nameof(DelayShowListenCardView), .1f);
            }
        }

        private void VibrateByOperationType(Operation op)
        {
            switch (op)
            {
                case Operation.Eat:
                case Operation.Peng:
                case Operation.Gang:
                    MoreMountains.NiceVibrations.MMVibrationManager.Haptic(MoreMountains.NiceVibrations.HapticTypes
                        .MediumImpact);
                    break;

                case Operation.Win:
                    MoreMountains.NiceVibrations.MMVibrationManager.Haptic(MoreMountains.NiceVibrations.HapticTypes
                        .HeavyImpact);
                    break;

                case Operation.Cancel:
                case Operation.Bu:
                    break;
                // Any value outside the six declared operations throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(op), op, null);
            }
        }

        /// <summary>
        /// 延时显示听牌界面
        /// </summary>
        private void DelayShowListenCardView()
        {
            m_CloseCallback?.Invoke();
        }
    }
}
