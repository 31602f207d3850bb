// Stand-in for DOTween's ShortcutExtensions and UI module: DOMove/DOScale/DORotate..., DOFade/DOColor/DOAnchorPos..., DOKill.
using System;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static T On<T>(this T tween, object target) where T : Tween { tween.target = target; return tween; }

        static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration) =>
            DOTween.To(get, set, end, duration).On(target);

        // ---- Transform
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            V3(target, () => target.position, x => target.position = x, endValue, duration);
        /// <summary>
        /// The snapping argument is ignored here and in every shortcut below that takes one. In
        /// DOTween, passing true rounds the tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            V3(target, () => target.position, x => target.position = x, new Vector3(0, endValue, 0), duration).Axis(1);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            V3(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            V3(target, () => target.localPosition, x => target.localPosition = x, new Vector3(endValue, 0, 0), duration).Axis(0);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            V3(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0, endValue, 0), duration).Axis(1);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
            V3(target, () => target.localPosition, x => target.localPosition = x, new Vector3(0, 0, endValue), duration).Axis(2);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
            V3(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) =>
            DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration) =>
            V3(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, 0, 0), duration).Axis(0);

        // Keeps the other axes at their start values.
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(this TweenerCore<Vector3, Vector3, VectorOptions> t, int axis)
        {
            var end = t.endValue[axis];
            t.onStartup = c =>
            {
                var e = c.isFrom ? c.endValue : c.startValue;
                e[axis] = end;
                if (c.isFrom) c.startValue = e; else c.endValue = e;
            };
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Euler(target, () => target.eulerAngles, x => target.rotation = Quaternion.Euler(x), endValue, duration, mode);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Euler(target, () => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), endValue, duration, mode);

        static TweenerCore<Vector3, Vector3, VectorOptions> Euler(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration, RotateMode mode)
        {
            var t = V3(target, get, set, end, duration);
            // Only Fast changes the end angles, turning each one into the nearest equivalent
            // angle. WorldAxisAdd and LocalAxisAdd both become a plain relative add to the Euler
            // angles, and the setter still writes the same rotation. DOTween's axis-add modes
            // instead rotate around the world or local axes.
            if (mode == RotateMode.Fast)
                t.onStartup = c =>
                {
                    var e = c.endValue;
                    for (int i = 0; i < 3; i++)
                    {
                        float d = Mathf.DeltaAngle(c.startValue[i], e[i]);
                        e[i] = c.startValue[i] + d;
                    }
                    c.endValue = e;
                };
            else if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd)
                t.isRelative = true;
            return t;
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            DOTween.Make<Quaternion, NoOptions>(DOTween.QuaternionPlugin, () => target.rotation, x => target.rotation = x, endValue, duration).On(target);
        public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            DOTween.Make<Quaternion, NoOptions>(DOTween.QuaternionPlugin, () => target.localRotation, x => target.localRotation = x, endValue, duration).On(target);

        // Shakes towards "punch" and back, "vibrato" times, dying out.
        static TweenerCore<Vector3, Vector3, VectorOptions> Punch(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 punch, int vibrato, float elasticity)
        {
            t.easeType = Ease.Linear;
            t.onStartup = c => c.endValue = c.startValue;
            t.evaluate = (start, end, f) =>
            {
                float wave = Mathf.Sin(f * Mathf.PI * Mathf.Max(1, vibrato)) * (1 - f);
                return start + punch * (wave < 0 ? wave * Mathf.Clamp01(elasticity) : wave);
            };
            return t;
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            Punch(V3(target, () => target.localScale, x => target.localScale = x, punch, duration), punch, vibrato, elasticity);

        static Sequence Jump(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float jumpPower, int numJumps, float duration)
        {
            var t = V3(target, get, set, end, duration);
            t.easeType = Ease.Linear;
            int jumps = Mathf.Max(1, numJumps);
            t.evaluate = (start, stop, f) =>
            {
                float g = f * jumps;
                float frac = g - Mathf.Floor(g);
                if (f >= 1) frac = 0;
                return Vector3.LerpUnclamped(start, stop, f) + new Vector3(0, jumpPower * 4 * frac * (1 - frac), 0);
            };
            return DOTween.Sequence().Append(t).SetTarget(target);
        }

        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            Jump(target, () => target.localPosition, x => target.localPosition = x, endValue, jumpPower, numJumps, duration);

        // Moves along the points (straight segments, at an even speed); CatmullRom and CubicBezier paths are walked as straight segments too.
        public static TweenerCore<Vector3, Vector3[], PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) =>
            Path(target, () => target.position, x => target.position = x, path, duration);

        /// <summary>
        /// DOPath's pathMode, resolution and gizmoColor arguments never reach this method. So,
        /// unlike DOTween, they set no orientation, no curve sampling and no gizmo.
        /// </summary>
        static TweenerCore<Vector3, Vector3[], PathOptions> Path(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3[] path, float duration)
        {
            var t = new TweenerCore<Vector3, Vector3[], PathOptions>
            {
                getter = get, setter = set, endValue = path, duration = duration, target = target,
                read = v => new[] { v }, write = points => points[0],
                plugin = new ValuePlugin<Vector3[]> { Add = (a, b) => b, Sub = (a, b) => a, Lerp = (a, b, f) => f >= 1 ? b : a, Distance = (a, b) => Length(Points(a, b)) }
            };
            t.evaluate = (start, end, f) => new[] { PointAt(Points(start, end), f) };
            TweenManager.Add(t);
            return t;
        }

        static Vector3[] Points(Vector3[] start, Vector3[] path) => new[] { start[0] }.Concat(path).ToArray();

        static float Length(Vector3[] p)
        {
            float length = 0;
            for (int i = 1; i < p.Length; i++) length += Vector3.Distance(p[i - 1], p[i]);
            return length;
        }

        static Vector3 PointAt(Vector3[] p, float f)
        {
            float left = Length(p) * Mathf.Clamp01(f);
            for (int i = 1; i < p.Length; i++)
            {
                float seg = Vector3.Distance(p[i - 1], p[i]);
                if (left <= seg && seg > 0) return Vector3.Lerp(p[i - 1], p[i], left / seg);
                left -= seg;
            }
            return p[p.Length - 1];
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOPause(this Component target) => DOTween.Pause(target);
        public static int DOPlay(this Component target) => DOTween.Play(target);
        public static int DORestart(this Component target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);

        // ---- Camera, renderers, materials
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration) =>
            DOTween.To(() => target.color, x => target.color = x, endValue, duration).On(target);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration) =>
            Fade(target, () => target.color, x => target.color = x, endValue, duration);

        internal static TweenerCore<Color, Color, ColorOptions> Fade(object target, DOGetter<Color> get, DOSetter<Color> set, float alpha, float duration)
        {
            var t = DOTween.To(get, set, new Color(0, 0, 0, alpha), duration).On(target);
            t.plugOptions.alphaOnly = true;
            t.onStartup = c =>
            {
                var e = c.startValue;
                if (c.isFrom) { e.a = c.startValue.a; var s = c.endValue; s.a = alpha; c.startValue = s; c.endValue = e; }
                else { e.a = alpha; c.endValue = e; }
            };
            return t;
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration).SetTarget(target);

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration) =>
            DOTween.To(() => target.color, x => target.color = x, endValue, duration).SetTarget(target);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) =>
            ShortcutExtensions.Fade(target, () => target.color, x => target.color = x, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration) =>
            DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration).SetTarget(target);

        /// <summary>
        /// As in the Transform shortcuts, snapping is ignored by every RectTransform shortcut here.
        /// In DOTween, true rounds the values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration).SetTarget(target);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, endValue, duration).SetTarget(target);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            AxisX(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(endValue, 0), duration).SetTarget(target), endValue, true);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            AxisX(DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(0, endValue), duration).SetTarget(target), endValue, false);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.anchorMax, x => target.anchorMax = x, endValue, duration).SetTarget(target);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration).SetTarget(target);

        static TweenerCore<Vector2, Vector2, VectorOptions> AxisX(TweenerCore<Vector2, Vector2, VectorOptions> t, float end, bool x)
        {
            t.onStartup = c =>
            {
                var e = c.isFrom ? c.endValue : c.startValue;
                if (x) e.x = end; else e.y = end;
                if (c.isFrom) c.startValue = e; else c.endValue = e;
            };
            return t;
        }

        public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
        {
            var t = DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, punch, duration).SetTarget(target);
            t.easeType = Ease.Linear;
            t.onStartup = c => c.endValue = c.startValue;
            t.evaluate = (start, end, f) =>
            {
                float wave = Mathf.Sin(f * Mathf.PI * Mathf.Max(1, vibrato)) * (1 - f);
                return start + punch * (wave < 0 ? wave * Mathf.Clamp01(elasticity) : wave);
            };
            return t;
        }

        public static Sequence DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration).SetTarget(target);
            t.easeType = Ease.Linear;
            int jumps = Mathf.Max(1, numJumps);
            t.evaluate = (start, stop, f) =>
            {
                float g = f * jumps;
                float frac = f >= 1 ? 0 : g - Mathf.Floor(g);
                return Vector2.LerpUnclamped(start, stop, f) + new Vector2(0, jumpPower * 4 * frac * (1 - frac));
            };
            return DOTween.Sequence().Append(t).SetTarget(target);
        }
    }
}
