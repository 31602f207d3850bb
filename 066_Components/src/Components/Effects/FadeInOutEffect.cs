/*
 * Fades a target's CanvasGroup, or its Graphic if there is no CanvasGroup, using DOTween sequences
 * and optionally toggling the target active. Initialize resolves the target, falling back to this
 * object's RectTransform. It records the target's current alpha as the fade-in end value and, with
 * autoSetActive, hides the target. FadeIn, FadeOut and FadeInOut each build a sequence and
 * register it through ResetTween. ResetTween kills a still-playing earlier tween on the same
 * target, so overlapping requests do not fight. Subclasses add parallel tweens through In and Out,
 * and add setup through InitializeInternal and OnFadeInStart.
 */
using Components.Attributes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Cheers;

namespace Components.Effects
{
//挂在含CanvasGroup组件的物体上，实现快速的淡入淡出效果
    public class FadeInOutEffect : UIBehaviour
    {
        /// <summary>
        /// When true, the target is deactivated at initialization and after fade out, and activated
        /// at fade-in start if it is inactive.
        /// </summary>
        public bool autoSetActive = true;
        [AllowNone]
        public RectTransform target;
        /// <summary>
        /// Applied only at fade-in start and only when the target is inactive. The fade then runs
        /// from here to the alpha captured at initialization, not to a field value.
        /// </summary>
        public float inAlpha;
        public float outAlpha;
        public float fadeDuration = 0.5f;
        public Ease fadeEase;

        protected CanvasGroup _canvasGrp;
        protected Graphic _graphic;
        protected bool _isWithCanvasGroup;
        /// <summary>
        /// Read from the CanvasGroup or Graphic at initialization. For example, a panel authored at
        /// alpha 1 always fades in to 1, whatever inAlpha and outAlpha are.
        /// </summary>
        protected float _endAlpha;
        protected Color _graphicColorIn;

        private bool _isInitialized;
        private bool _hasValidTarget;

        /// <summary>
        /// Holds the most recent tween and the target it was built for. ResetTween compares that
        /// target before killing the tween.
        /// </summary>
        private TweenInfo _tweenInfo;

        class TweenInfo
        {
            public RectTransform target;
            public Tween tween;
        }

        /// <summary>
        /// Reported through the out overloads. The fade tweens built here use fadeDuration
        /// directly.
        /// </summary>
        public virtual float InDuration => fadeDuration;
        public virtual float OutDuration => fadeDuration;

        public bool showDebugInfo;

        protected string Name => target == null ? name : target.name;

        /// <summary>
        /// Sealed so that subclasses hook in through InitializeInternal, not Awake.
        /// </summary>
        protected sealed override void Awake()
        {
            Initialize();
        }

        /// <summary>
        /// The success flag is set only when a CanvasGroup or Graphic is found, so a failed attempt
        /// is retried on every later call. With force, the components and the current alpha are
        /// read again, so a forced call during a fade captures the mid-fade alpha.
        /// </summary>
        public bool Initialize(bool force = false)
        {
            if (_isInitialized && !force)
            {
                return _hasValidTarget;
            }

            InitComponents();
            InitializeInternal();

            if (_hasValidTarget)
            {
                _isInitialized = true;
            }

            return _isInitialized && _hasValidTarget;
        }

        private void InitComponents()
        {
            // Cleared first so that a missing target reports false instead of a stale true.
            _hasValidTarget = false;

            if (target == null)
            {
                target = transform as RectTransform;
            }

            if (target == null)
            {
                return;
            }

            _canvasGrp = target.GetComponent<CanvasGroup>();
            _graphic = target.GetComponent<Graphic>();
            // When both components exist, the CanvasGroup wins and the Graphic is only used for
            // _graphicColorIn.
            _hasValidTarget = _canvasGrp != null || _graphic != null;
            _isWithCanvasGroup = _canvasGrp != null;

            if (_hasValidTarget)
            {
                // Alpha is read before the target is deactivated, so the authored value is the one
                // kept.
                InitAlpha();

                if (autoSetActive)
                {
                    target.gameObject.SetActive(false);
                }
            }
        }

        private void InitAlpha()
        {
            _endAlpha = _isWithCanvasGroup ? _canvasGrp.alpha : _graphic.color.a;

            if (_graphic != null)
            {
                _graphicColorIn = _graphic.color;
                _graphicColorIn.a = inAlpha;
            }
        }

        protected virtual void InitializeInternal()
        {
        }

        /// <summary>
        /// FadeInStart runs once right away and again when the sequence starts. The first run makes
        /// the target active at inAlpha as soon as this returns, and it throws if there is no valid
        /// target. The second run finds the target already active and leaves alpha alone.
        /// </summary>
        public Tween FadeIn()
        {
            if (showDebugInfo)
            {
                PrettyLog.Log("<color=yellow>fade in</color>: " + Name);
            }

            var tween = DOTween.Sequence();

            FadeInStart(tween);
            // Registered after FadeInStart has validated the target, so a throw never leaves a
            // half-built tween recorded.
            ResetTween(tween);
            tween.OnStart(() => FadeInStart(tween)).Join(In());
            if (_isWithCanvasGroup)
            {
                tween.Join(_canvasGrp.DOFade(_endAlpha, fadeDuration).SetEase(fadeEase));
            }
            else
            {
                tween.Join(_graphic.DOFade(_endAlpha, fadeDuration).SetEase(fadeEase));
            }

            return tween;
        }

        public Tween FadeIn(out float duration)
        {
            duration = InDuration;
            return FadeIn();
        }

        public Tween FadeOut()
        {
            // Unlike FadeIn, the target is validated here, before any tween exists.
            if (!Initialize())
            {
                throw new UnityException($"Target is not set for {GetType()}");
            }

            if (showDebugInfo)
            {
                PrettyLog.Log("<color=yellow>fade out requested</color>: " + Name);
            }

            var tween = DOTween.Sequence()
                .AppendCallback(() =>
                {
                    if (showDebugInfo)
                    {
                        PrettyLog.Log("<color=green>fade out starts</color>: " + Name);
                    }
                }).Join(Out());

            ResetTween(tween);
            if (_isWithCanvasGroup)
            {
                tween.Join(_canvasGrp.DOFade(outAlpha, fadeDuration).SetEase(fadeEase));
            }
            else
            {
                tween.Join(_graphic.DOFade(outAlpha, fadeDuration).SetEase(fadeEase));
            }

            // Runs after the fade finishes and hides the target. The activeSelf check skips a
            // redundant SetActive call.
            tween.AppendCallback(() =>
            {
                if (autoSetActive && target != null && target.gameObject.activeSelf)
                {
                    target.gameObject.SetActive(false);
                }

                if (showDebugInfo)
                {
                    PrettyLog.Log("<color=red>fade out on kill</color>: {0}", Name);
                }
            });

            return tween;
        }

        public Tween FadeOut(out float duration)
        {
            duration = OutDuration;
            return FadeOut();
        }



        public Tween FadeInOut(float interval)
        {
            // The inner FadeIn call already activates the target and kills any playing tween for
            // it. OnStart repeats the start step when this outer sequence actually begins.
            var tween = DOTween.Sequence();
            tween.OnStart(() => FadeInStart(tween))
                .Append(FadeIn()).AppendInterval(interval);
            // The fade-in above is part of this tween, so the fade-out must not kill it, and this
            // whole tween is the one a later fade kills.
            _tweenInfo = null;
            tween.Append(FadeOut());
            // Must follow FadeOut, because FadeOut's ResetTween replaced _tweenInfo with an entry
            // holding only the inner sequence.
            _tweenInfo.tween = tween;

            return tween;
        }

        public Tween FadeInOut(float interval, out float duration)
        {
            // For example, with InDuration and OutDuration both 0.5 and an interval of 2, the
            // reported duration is 3.
            duration = InDuration + OutDuration + interval;
            return FadeInOut(interval);
        }

        private void FadeInStart(Tween tween)
        {
            if (!Initialize())
            {
                tween?.Kill();
                throw new UnityException($"Target is not set for {GetType()}");
            }

            if (showDebugInfo)
            {
                PrettyLog.Log("<color=lime>fade in start</color>: " + Name);
            }

            // Alpha is reset only for an inactive target, so fading in a visible target continues
            // from its current alpha.
            if (!target.gameObject.activeSelf)
            {
                if (_isWithCanvasGroup)
                {
                    _canvasGrp.alpha = inAlpha;
                }
                else
                {
                    _graphic.color = _graphicColorIn;
                }

                if (autoSetActive)
                {
                    target.gameObject.SetActive(true);
                }
            }

            OnFadeInStart();
        }

        /// <summary>
        /// Kills the previous tween only if it belongs to the same target and is still playing. A
        /// paused or finished tween is left alone. The new tween is recorded in either case.
        /// </summary>
        private void ResetTween(Tween tween)
        {
            if (_tweenInfo != null && target == _tweenInfo.target)
            {
                if (_tweenInfo.tween != null && _tweenInfo.tween.IsPlaying())
                {
                    _tweenInfo.tween.Kill();
                }
            }

            _tweenInfo = new TweenInfo
            {
                target = target,
                tween = tween
            };
        }

        protected virtual void OnFadeInStart()
        {
        }

        protected virtual Tween In() => null;

        protected virtual Tween Out() => null;
    }
}
