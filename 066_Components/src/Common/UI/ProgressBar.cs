/*
 * Shows progress by setting the anchorMax.x of _progressImage, either at once or tweened with
 * DOTween. An optional repeat mode scrolls a RawImage's UV to show progress of unknown length.
 * Setting any progress value ends repeat mode first. Awake resets the bar to its least progress
 * when ResetOnAwake is set.
 */
using Components.Attributes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Common.UI
{
    /// <summary>
    /// 进度条组件
    /// </summary>
    public class ProgressBar : MonoBehaviour
    {
        [SerializeField] private Image _progressImage;
        public bool UseEase;
        public float EaseTime = 0.5f;
        public long Progress
        {
            set
            {
                // Percent input is clamped to LeastProgress..100 and then scaled to 0..1. For
                // example, 50 gives 0.5, and with LeastProgress 5 an input of 0 gives 0.05.
                var prog = Mathf.Clamp(value, LeastProgress, MaximumProgress);
                UpdateView(prog / MaximumProgress);
            }
        }

        public float ProgressFloat
        {
            set
            {
                // Infinity and NaN are treated as 0, which the clamp then raises to LeastProgress
                // / 100.
                if (float.IsInfinity(value) || float.IsNaN(value))
                {
                    value = 0;
                }

                value = Mathf.Clamp(value, LeastProgress / 100f, 1);
                UpdateView(value);
            }
        }

        [Range(0, 20)]
        public int LeastProgress;

        private const int MaximumProgress = 100;

        [AllowNone] [SerializeField] private RawImage _repeatProgressImage;

        [SerializeField] private bool ResetOnAwake = true;

        /// <summary>
        /// Does nothing without a repeat image. Enabling starts the scroll coroutine, and disabling
        /// stops the stored one.
        /// </summary>
        public void SetRepeatly(bool repeatly)
        {
            if(_repeatProgressImage == null){
                return;
            }
            _repeatProgressImage.enabled = repeatly;
            if (!repeatly)
            {
                if (repeatCoroutine != null)
                {
                    StopCoroutine(repeatCoroutine);
                }
            }
            else
            {
                repeatCoroutine = StartCoroutine(unknownProgressAnim());
            }
        }

        private Coroutine repeatCoroutine;

        private System.Collections.IEnumerator unknownProgressAnim()
        {
            var delay = new WaitForSeconds(0.05f);
            var uv = _repeatProgressImage.uvRect;
            // The fill is set to full width while repeating. Then every 0.05 s the UV x offset
            // advances by the current frame's deltaTime.
            _progressImage.rectTransform.anchorMax = Vector2.one;
            while (true)
            {
                uv.x += Time.deltaTime;
                _repeatProgressImage.uvRect = uv;
                yield return delay;
            }
        }

        private DG.Tweening.Tweener _tweener;

        /// <summary>
        /// With UseEase, any running tween is killed first so that only one tween drives anchorMax;
        /// the new one eases with OutCirc over EaseTime.
        /// </summary>
        private void UpdateView(float prog)
        {
            SetRepeatly(false);
            var anchorMax = new Vector2(prog, 1);
            if (!UseEase)
            {
                _progressImage.rectTransform.anchorMax = anchorMax;
                return;
            }
            
            if (_tweener !=null){
                _tweener.Kill();
            }
            
            _tweener = _progressImage.rectTransform.DOAnchorMax(anchorMax,EaseTime).SetEase(Ease.OutCirc);
        }

        /// <summary>
        /// Sets Progress to 0, which the clamp raises to LeastProgress.
        /// </summary>
        public void Reset()
        {
            Progress = 0;
        }

        private void Awake()
        {
            if (ResetOnAwake)
            {
                Reset();
            }
        }
    }
}
