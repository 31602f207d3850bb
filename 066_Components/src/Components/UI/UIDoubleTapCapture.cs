/*
 * Tells single from double taps on a Button. Each click reaches OnPointerUp, which either starts a
 * delayed DOTween sequence for a single tap or, when the previous tap was recent, cancels it and
 * fires the double-tap callback. SetCallback must be called first, as it registers the click
 * listener.
 */
using System;
using Components.ExceptionUtils;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Components.UI
{
    public class UIDoubleTapCapture:MonoBehaviour
    {
        [SerializeField] 
        private float tMaxDoubleClickDurationSeconds    = 0.4f;
        [SerializeField] 
        private float tDelayToShowFirstClickSeconds    = 0.2f;
        /// <summary>
        /// Taps within this long after a double tap are ignored.
        /// </summary>
        [SerializeField] 
        private float tDoubleClickSilentSeconds    = 0.5f;
        [SerializeField] private Button btn;

        private float m_lastTapTime = -1f;
        private float _lastDoubleTapTime = -1f;
        private Action _onDoubleTap = null;
        private Action _onSingleTap = null;
        private Action _onFirstTapEffect = null;

        public void SetCallback(
            Action onDoubleTap
            , Action onSingleTap
            , Action onFirstTapEffect
        )
        {
            // Clearing first keeps repeated calls from registering OnPointerUp twice.
            ClearCallback();
            _onDoubleTap = onDoubleTap;
            _onSingleTap = onSingleTap;
            _onFirstTapEffect = onFirstTapEffect;
            btn.onClick.AddListener(OnPointerUp);
        }

        private bool EnableSingleTap => _onSingleTap != null;

        public void ClearCallback()
        {
            _onDoubleTap = null;
            _onSingleTap = null;
            _onFirstTapEffect = null;
            // Removes every listener on the button, including ones added elsewhere.
            btn.onClick.RemoveAllListeners();
        }

        private void OnPointerUp()
        {
            var time = Time.realtimeSinceStartup;
            var toReportTime = Time.realtimeSinceStartup;
            if (_lastDoubleTapTime >= 0 && toReportTime - _lastDoubleTapTime < tDoubleClickSilentSeconds)
            {
                return;
            }
            // Cancels a pending single-tap sequence; its onKill still plays the first-tap effect
            // if that had not run.
            DOTween.Kill(this, false);

            var dt = toReportTime - m_lastTapTime;

            // single click
            if (dt > tMaxDoubleClickDurationSeconds)
            {
                m_lastTapTime = time;
                // Without a single-tap callback no sequence runs, but the tap time is still kept
                // so a quick second tap counts as double.
                if (EnableSingleTap)
                {
                    var immediateDuration = this.tDelayToShowFirstClickSeconds;
                    var s2 = tMaxDoubleClickDurationSeconds - immediateDuration;
                    bool played = false;
                    DOTween.Sequence().SetId(this)
                        .AppendInterval(immediateDuration)
                        .AppendCallback(() =>
                        {
                            _onFirstTapEffect?.SafeInvoke();
                            played = true;
                        })
                        .AppendInterval(s2)
                        .AppendCallback(() =>
                        {
                            // Resetting to 0 makes the next tap's dt large, so it starts a fresh
                            // single tap.
                            m_lastTapTime = 0;
                            _onSingleTap?.SafeInvoke();
                        }).onKill = () =>
                    {
                        if (!played)
                        {
                            _onFirstTapEffect?.SafeInvoke();
                        }
                    };
                }
            }
            else // double click
            {
                // Reset so a third quick tap is not paired with this one.
                m_lastTapTime = 0;
                _lastDoubleTapTime = time;
                _onDoubleTap?.SafeInvoke();
                GA.Report(GADesigns.UI_DoubleClick, Application.platform.ToString(), dt);
            }
        }
    }
}
