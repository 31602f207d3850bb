// Stand-in for DOTween's TweenSettingsExtensions: settings, callbacks and sequence building.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Unlike DOTween's setters, which return a null or killed tween untouched, these have no
        /// such check: a null tween throws here, and a killed one still takes the setting. Only
        /// OnComplete checks for null.
        /// </summary>
        public static T SetAutoKill<T>(this T t) where T : Tween { t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { t.id = objectId; return t; }
        public static T SetId<T>(this T t, string stringId) where T : Tween { t.stringId = stringId; t.id = stringId; return t; }
        public static T SetId<T>(this T t, int intId) where T : Tween { t.intId = intId; t.id = intId; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, t.loopType);
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t.sequenceParent != null || t.startupDone && t.playedOnce) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; t.customEase = null; return t; }
        /// <summary>
        /// DOTween clears any custom ease in this overload, as its one-argument form does. This
        /// overload and the next one leave a custom ease that was set before.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.easeType = ease; t.easeOvershootOrAmplitude = overshoot; return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.easeType = ease; t.easeOvershootOrAmplitude = amplitude; t.easePeriod = period;
            return t;
        }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.easeType = Ease.INTERNAL_Custom;
            t.customEase = (time, duration, a, p) => animCurve.Evaluate(duration <= 0 ? 1 : time / duration);
            return t;
        }
        public static T SetEase<T>(this T t, EaseFunction customEase) where T : Tween { t.easeType = Ease.INTERNAL_Custom; t.customEase = customEase; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t.sequenceParent != null) return t;
            t.delay = delay;
            t.delayComplete = delay <= 0;
            return t;
        }
        public static T SetRelative<T>(this T t) where T : Tween { t.isRelative = true; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.isRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.isSpeedBased = true; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween { t.isSpeedBased = isSpeedBased; return t; }
        /// <summary>
        /// DOTween's bool-only form also resets the update type to its default, and its UpdateType
        /// form sets independent update to false when no flag is given. Here each overload changes
        /// only the fields it is given.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween { t.updateType = updateType; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween
        {
            t.updateType = updateType; t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T From<T>(this T t) where T : Tweener { t.isFrom = true; return t; }
        public static T From<T>(this T t, bool isRelative) where T : Tweener { t.isFrom = true; t.isRelative = isRelative; return t; }

        // Starts the tween at fromValue (relative: end value plus fromValue) instead of the target's
        // current value; the start is applied at once whatever setImmediately says.
        public static DG.Tweening.Core.TweenerCore<T1, T2, TPlugOptions> From<T1, T2, TPlugOptions>(this DG.Tweening.Core.TweenerCore<T1, T2, TPlugOptions> t, T2 fromValue, bool setImmediately = true, bool isRelative = false)
            where TPlugOptions : struct, DG.Tweening.Plugins.Options.IPlugOptions
        { t.ChangeStartValue(isRelative ? t.plugin.Add(t.endValue, fromValue) : fromValue); return t; }

        // A single number stands for all three axes.
        public static DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> From(this DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> t, float fromValue, bool setImmediately = true, bool isRelative = false) =>
            t.From(new Vector3(fromValue, fromValue, fromValue), setImmediately, isRelative);

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        // As DOTween's own, on no tween (an empty playlist's result) it does nothing.
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return s;
            s.Add(s.duration, t);
            return s;
        }
        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return s;
            s.Shift(t.delay + t.FullDuration);
            s.Add(0, t);
            return s;
        }
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return s;
            s.Add(s.lastInsertTime, t);
            return s;
        }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return s;
            var last = s.lastInsertTime;
            s.Add(atPosition, t);
            s.lastInsertTime = atPosition;
            return s;
        }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { s.Shift(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => InsertCallback(s, s.duration, callback);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            s.callbacks.Add((atPosition, callback));
            if (atPosition > s.duration) s.duration = atPosition;
            return s;
        }
    }
}
