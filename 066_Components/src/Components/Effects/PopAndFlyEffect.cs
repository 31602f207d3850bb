/*
 * Builds a DOTween sequence for a Graphic. The Graphic is reset to a start scale and alpha, scales
 * and fades in, holds, then moves toward the flyTo rect while it scales and fades to end values.
 * The starting anchored position is recorded once in Initialize, and every play restores it, so
 * repeated plays start from the same place. When autoSetActive is set, the target is hidden at
 * initialization and on completion and shown when the sequence starts. The caller receives the
 * tween and controls its lifetime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Effects
{
    /// <summary>
    /// 凭空弹出后飞行效果，可快速构建 金币：弹出金币，石头：弹出石头
    /// </summary>
    public class PopAndFlyEffect
        : UnityEngine.MonoBehaviour
    {
        [Header("弹出动画设置")]
        [Tooltip("跳出动画时间")]
        [SerializeField] private float popDuration = 0.2f;
        [Tooltip("弹出前的比例")]
        [SerializeField] private Vector3 popStartScale = Vector3.zero;
        [Tooltip("弹出前的透明度")]
        [SerializeField] private float popStartAlpha = 0f;
        [Tooltip("弹出动画缓动类型")]
        [SerializeField] private Ease popEase;
        [Tooltip("弹出的比例")]
        [SerializeField] private Vector3 popToScale = Vector3.one;
        [Tooltip("弹出后的透明度")]
        [SerializeField] private float popEndAlpha = 1f;
        [Tooltip("停留展示时间")]
        [Header("飞行动画设置")]
        [SerializeField] private float holdDuration = 0.3f;
        [Tooltip("飞行时间")]
        [SerializeField] private float flyDuration = 0.5f;
        [Tooltip("飞行结束时的比例")]
        [SerializeField] private Vector3 flyEndScale = Vector3.one * 0.3f;
        [Tooltip("飞行结束时的透明度")]
        [SerializeField] private float flyEndAlpha = 0f;
        [Tooltip("飞行动画缓动类型")]
        [SerializeField] private Ease flyEase;

        [Header("自动开启和关闭target节点")]
        [SerializeField] private bool autoSetActive = true;
        [SerializeField] private Graphic target;
        public Graphic Target => target;
        public RectTransform flyTo;

        private RectTransform _flyRect;
        private Vector2 _flyStartPos;
        private bool _isInitialized;

        /// <summary>
        /// With the defaults this is 0.2 + 0.3 + 0.5 = 1.0 second; the callbacks in the sequence
        /// add no time.
        /// </summary>
        public float TotalDuration => popDuration + holdDuration + flyDuration;

        private void Awake() => Initialize();

        private void Initialize()
        {
            // Initialize is reached from both Awake and OnPlayStart; the guard keeps a later call
            // from recording a position taken during a flight as the start position.
            if (_isInitialized)
                return;

            _flyRect = target.rectTransform;
            _flyStartPos = _flyRect.anchoredPosition;
            _isInitialized = true;

            if (autoSetActive)
                target.gameObject.SetActive(false);
        }

        public Tween Play(TweenCallback onStart, TweenCallback onComplete)
        {
            // Both branches make sure Initialize has run before _flyRect is used below. Activating
            // a separate host runs its Awake. When the target is the host itself, OnPlayStart
            // initializes it and shows it.
            if (!gameObject.gameObject.activeSelf)
            {
                if (target.gameObject == gameObject)
                {
                    OnPlayStart();
                }
                else
                {
                    gameObject.SetActive(true);
                }
            }

            // OnStart runs when the sequence first plays, not when it is built, so the reset to
            // start values happens at the moment the effect becomes visible.
            return DOTween.Sequence()
                .OnStart(() =>
                {
                    OnPlayStart();
                    onStart?.Invoke();
                })
                .AppendCallback(() => { PrintDebugInfo("<begin> scale & fade"); })
                .Append(_flyRect.DOScale(popToScale, popDuration).SetEase(popEase))
                .Join(target.DOFade(popEndAlpha, popDuration))
                .AppendCallback(() =>
                {
                    PrintDebugInfo("<end> scale & fade");
                })
                .AppendCallback(() => { PrintDebugInfo("<begin> hold"); })
                .AppendInterval(holdDuration)
                .AppendCallback(() => { PrintDebugInfo("<end> hold"); })
                .AppendCallback(() => { PrintDebugInfo("<begin> fly"); })
                .Append(_flyRect.DOAnchorPos(UIUtility.CalcAnchoredPosOfRectTransform(flyTo, target.rectTransform),
                        flyDuration)
                    .SetEase(flyEase))
                .Join(_flyRect.DOScale(flyEndScale, flyDuration))
                .Join(target.DOFade(flyEndAlpha, flyDuration))
                .AppendCallback(() => { PrintDebugInfo("<end> fly"); })
                .OnComplete(() =>
                {
                    if (autoSetActive)
                        target.gameObject.SetActive(false);

                    onComplete?.Invoke();
                });
        }

        private void OnPlayStart()
        {
            Initialize();
            var color = target.color;
            // Only alpha is replaced; the graphic keeps its RGB color.
            target.color = new Color(color.r, color.g, color.b, popStartAlpha);
            _flyRect.anchoredPosition = _flyStartPos;
            _flyRect.localScale = popStartScale;

            if (autoSetActive)
            {
                target.gameObject.SetActive(true);
            }
        }

        private void PrintDebugInfo(string msg)
        {
        }
    }
}
