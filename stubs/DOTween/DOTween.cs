// Stand-in for DOTween's static DOTween class: settings, generic To tweens, sequences and control by id or target.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public interface IDOTweenInit { }

    public class DOTween
    {
        public static float timeScale = 1;
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static bool defaultAutoPlay = true;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;

        sealed class Init_ : IDOTweenInit { }

        /// <summary>
        /// recycleAllByDefault and useSafeMode are ignored here, and only logBehaviour is applied.
        /// DOTween's Init also stores those two settings as its defaults.
        /// </summary>
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (logBehaviour != null) DOTween.logBehaviour = logBehaviour.Value;
            return new Init_();
        }

        internal static readonly ValuePlugin<float> FloatPlugin = new ValuePlugin<float>
            { Lerp = (a, b, t) => a + (b - a) * t, Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = (a, b) => Math.Abs(b - a) };
        internal static readonly ValuePlugin<int> IntPlugin = new ValuePlugin<int>
            { Lerp = (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = (a, b) => Math.Abs(b - a) };
        internal static readonly ValuePlugin<long> LongPlugin = new ValuePlugin<long>
            { Lerp = (a, b, t) => (long)Math.Round(a + (b - a) * (double)t), Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = (a, b) => Math.Abs(b - a) };
        internal static readonly ValuePlugin<Vector2> Vector2Plugin = new ValuePlugin<Vector2>
            { Lerp = Vector2.LerpUnclamped, Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = Vector2.Distance };
        internal static readonly ValuePlugin<Vector3> Vector3Plugin = new ValuePlugin<Vector3>
            { Lerp = Vector3.LerpUnclamped, Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = Vector3.Distance };
        internal static readonly ValuePlugin<Vector4> Vector4Plugin = new ValuePlugin<Vector4>
            { Lerp = (a, b, t) => a + (b - a) * t, Add = (a, b) => a + b, Sub = (a, b) => a - b, Distance = (a, b) => (b - a).magnitude };
        internal static readonly ValuePlugin<Color> ColorPlugin = new ValuePlugin<Color>
            { Lerp = Color.LerpUnclamped, Add = (a, b) => a + b, Sub = (a, b) => a - b };
        internal static readonly ValuePlugin<Quaternion> QuaternionPlugin = new ValuePlugin<Quaternion>
            { Lerp = Quaternion.SlerpUnclamped, Add = (a, b) => b * a, Sub = (a, b) => Quaternion.Inverse(b) * a, Distance = Quaternion.Angle };

        internal static TweenerCore<T, T, TOptions> Make<T, TOptions>(ValuePlugin<T> plugin, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
            where TOptions : struct, IPlugOptions
        {
            var t = new TweenerCore<T, T, TOptions>
            {
                getter = getter, setter = setter, endValue = endValue, duration = duration,
                plugin = plugin, read = v => v, write = v => v
            };
            TweenManager.Add(t);
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Make<float, FloatOptions>(FloatPlugin, getter, setter, endValue, duration);
        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Make<int, NoOptions>(IntPlugin, getter, setter, endValue, duration);
        public static TweenerCore<long, long, NoOptions> To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration) =>
            Make<long, NoOptions>(LongPlugin, getter, setter, endValue, duration);
        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) =>
            Make<Vector2, VectorOptions>(Vector2Plugin, getter, setter, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            Make<Vector3, VectorOptions>(Vector3Plugin, getter, setter, endValue, duration);
        public static TweenerCore<Vector4, Vector4, VectorOptions> To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration) =>
            Make<Vector4, VectorOptions>(Vector4Plugin, getter, setter, endValue, duration);
        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Make<Color, ColorOptions>(ColorPlugin, getter, setter, endValue, duration);

        // A "virtual" tween: calls the setter with values from startValue to endValue.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            float v = startValue;
            var t = To(() => v, x => { v = x; setter(x); }, endValue, duration);
            return t;
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            TweenManager.Add(s);
            return s;
        }

        static List<Tween> Find(object targetOrId) => TweenManager.tweens.Where(t => TweenManager.Matches(t, targetOrId)).ToList();

        public static int Kill(object targetOrId, bool complete = false)
        {
            var found = Find(targetOrId);
            foreach (var t in found) t.Kill(complete);
            return found.Count;
        }

        public static int Pause(object targetOrId) { var f = Find(targetOrId); f.ForEach(t => t.Pause()); return f.Count; }
        public static int Play(object targetOrId) { var f = Find(targetOrId); f.ForEach(t => t.Play()); return f.Count; }
        public static int Restart(object targetOrId, bool includeDelay = true, float changeDelayTo = -1)
        {
            var f = Find(targetOrId);
            f.ForEach(t => t.Restart(includeDelay, changeDelayTo));
            return f.Count;
        }
        public static int Complete(object targetOrId, bool withCallbacks = false) { var f = Find(targetOrId); f.ForEach(t => t.Complete(withCallbacks)); return f.Count; }
        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false) =>
            Find(targetOrId).Any(t => !alsoCheckIfIsPlaying || t.isPlaying);
        public static List<Tween> TweensById(object id, bool playingOnly = false)
        {
            var f = TweenManager.tweens.Where(t => t.active && Equals(t.id, id) && (!playingOnly || t.isPlaying)).ToList();
            return f.Count > 0 ? f : null;
        }
    }
}
