// Stand-in for DOTween's DG.Tweening.Core.Easing.EaseManager: the standard easing equations.
using System;

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        const float PiOver2 = (float)(Math.PI / 2), TwoPi = (float)(Math.PI * 2);

        public static float Evaluate(Ease easeType, EaseFunction customEase, float time, float duration, float overshootOrAmplitude, float period)
        {
            if (duration <= 0) return 1;
            float t = time / duration;
            switch (easeType)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: t -= 1; return -(t * t * t * t - 1);
                case Ease.InOutQuart: if (t < 0.5f) return 8 * t * t * t * t; t -= 1; return -8 * t * t * t * t + 1;
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
                case Ease.InOutQuint: if (t < 0.5f) return 16 * t * t * t * t * t; t -= 1; return 16 * t * t * t * t * t + 1;
                case Ease.InExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t == 0 || t == 1) return t;
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc: return -((float)Math.Sqrt(1 - t * t) - 1);
                case Ease.OutCirc: t -= 1; return (float)Math.Sqrt(1 - t * t);
                case Ease.InOutCirc:
                    return t < 0.5f ? -0.5f * ((float)Math.Sqrt(1 - 4 * t * t) - 1) : 0.5f * ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1);
                case Ease.InBack: return t * t * ((overshootOrAmplitude + 1) * t - overshootOrAmplitude);
                case Ease.OutBack: t -= 1; return t * t * ((overshootOrAmplitude + 1) * t + overshootOrAmplitude) + 1;
                case Ease.InOutBack:
                {
                    float s = overshootOrAmplitude * 1.525f;
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                }
                case Ease.InElastic: return Elastic(t, overshootOrAmplitude, period == 0 ? 0.3f : period, -1);
                case Ease.OutElastic: return Elastic(t, overshootOrAmplitude, period == 0 ? 0.3f : period, 1);
                case Ease.InOutElastic:
                    return t < 0.5f
                        ? 0.5f * Elastic(2 * t, overshootOrAmplitude, period == 0 ? 0.45f : period, -1)
                        : 0.5f + 0.5f * Elastic(2 * t - 1, overshootOrAmplitude, period == 0 ? 0.45f : period, 1);
                case Ease.InBounce: return 1 - Bounce(1 - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1 - Bounce(1 - 2 * t)) : 0.5f * Bounce(2 * t - 1) + 0.5f;
                case Ease.Flash: case Ease.InFlash: case Ease.OutFlash: case Ease.InOutFlash: return Flash(easeType, t, overshootOrAmplitude);
                case Ease.INTERNAL_Zero: return 1;
                case Ease.INTERNAL_Custom: return customEase != null ? customEase(time, duration, overshootOrAmplitude, period) : t;
                default: return -t * (t - 2);
            }
        }

        static float Elastic(float t, float amplitude, float period, int direction)
        {
            if (t == 0 || t == 1) return t;
            float a = amplitude < 1 ? 1 : amplitude;
            float s = period / TwoPi * (float)Math.Asin(1 / a);
            if (direction > 0) return a * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * TwoPi / period) + 1;
            t -= 1;
            return -(a * (float)Math.Pow(2, 10 * t) * (float)Math.Sin((t - s) * TwoPi / period));
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }

        // Flashes: the value swings "overshootOrAmplitude" times on its way to the end value.
        static float Flash(Ease ease, float t, float flashes)
        {
            if (t >= 1) return 1;
            int steps = Math.Max(1, (int)Math.Ceiling(flashes));
            // The period argument never reaches this shape, whereas DOTween's flash eases also use
            // period to shape the swings.
            float weight = ease == Ease.InFlash ? t : ease == Ease.OutFlash ? 1 - t : 1;
            return t + (float)Math.Abs(Math.Sin(t * steps * Math.PI)) * weight * (1 - t);
        }
    }
}
