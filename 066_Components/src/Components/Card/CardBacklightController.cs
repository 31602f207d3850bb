/*
 * Keeps one shared breathing ratio that rises from 0 to 1 and falls back over breathDuration
 * seconds of unscaled time. GetAplha turns that ratio into an alpha between two values for each
 * CardBacklight that asks. Instance builds a new GameObject holding the controller whenever the
 * cached one is null or destroyed.
 */
using UnityEngine;

namespace Components.Card
{
    public class CardBacklightController : MonoBehaviour
    {
        private static CardBacklightController _instance;
        public static CardBacklightController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new GameObject("CardBacklight Universal Controller")
                        .AddComponent<CardBacklightController>();
                return _instance;
            }
        }

        /// <summary>
        /// Breath duration
        /// </summary>
        public float breathDuration = 2f;

        [SerializeField]
        private float _currentDeltaRatio = 0f;
        private float _breathTimeDelta = 0f;

        void Start()
        {
            Reset();
        }

        public void Reset()
        {
            _currentDeltaRatio = 0f;
        }

        void Update()
        {
            _breathTimeDelta += Time.unscaledDeltaTime;
            // The timer restarts at zero once it passes breathDuration, and the overshoot is
            // dropped.
            if (_breathTimeDelta > breathDuration)
                _breathTimeDelta = 0f;
            // With breathDuration 2, the ratio is 0.5 at 0.5 s, peaks at 1 at 1 s, and is back at
            // 0.5 at 1.5 s.
            _currentDeltaRatio = Mathf.PingPong(_breathTimeDelta / breathDuration, .5f) * 2f;
        }

        public float GetAplha(float originalAlpha, float fadedOutAlpha, bool beginWithOriginalAlpha)
        {
            // At ratio 0 this returns originalAlpha when beginWithOriginalAlpha is set, and
            // fadedOutAlpha otherwise.
            return beginWithOriginalAlpha
                      ? Mathf.Lerp(originalAlpha, fadedOutAlpha, _currentDeltaRatio)
                      : Mathf.Lerp(fadedOutAlpha, originalAlpha, _currentDeltaRatio);
        }
    }
}
