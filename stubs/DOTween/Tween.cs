// Stand-in for DOTween's Tween, Tweener and TweenerCore: timing, loops, easing and callbacks, stepped by the frame loop.
using System;
using System.Threading.Tasks;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1;
        public bool isBackwards;
        public object id;
        public string stringId;
        public int intId = -999;
        public object target;
        public TweenCallback onPlay, onPause, onRewind, onUpdate, onStepComplete, onComplete, onKill;
        internal TweenCallback onStart;

        public bool active { get; internal set; } = true;
        public bool playedOnce { get; internal set; }
        public float position { get; internal set; }

        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal float delay, elapsedDelay;
        internal bool delayComplete = true;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal Ease easeType = DOTween.defaultEaseType;
        internal EaseFunction customEase;
        internal float easeOvershootOrAmplitude = 1.70158f, easePeriod;
        internal bool isSpeedBased, isFrom, isRelative, isIndependentUpdate;
        internal UpdateType updateType;
        internal bool isPlaying = DOTween.defaultAutoPlay, isComplete, startupDone;
        internal int completedLoops;
        internal Sequence sequenceParent;
        TaskCompletionSource<bool> completion;

        internal float Elapsed => duration * completedLoops + (isComplete && loops > 0 ? 0 : position);
        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal abstract void Startup();
        // Sets the target to "loopPosition" (0..duration) inside loop number "loopIndex".
        internal abstract void Apply(float loopPosition, int loopIndex, bool fromUpdate);

        internal float EaseAt(float time) =>
            EaseManager.Evaluate(easeType, customEase, time, duration, easeOvershootOrAmplitude, easePeriod);

        internal void Goto(float fullPos, bool fromUpdate)
        {
            if (!active) return;
            if (!startupDone) { startupDone = true; Startup(); }
            if (!playedOnce && fromUpdate)
            {
                playedOnce = true;
                onStart?.Invoke();
                onPlay?.Invoke();
            }
            int prevLoops = completedLoops;
            bool wasComplete = isComplete;
            if (fullPos < 0) fullPos = 0;
            if (loops > 0 && fullPos > FullDuration) fullPos = FullDuration;
            if (duration <= 0)
            {
                completedLoops = loops < 0 ? 0 : (fullPos > 0 || fromUpdate ? loops : 0);
                position = 0;
            }
            else
            {
                completedLoops = (int)(fullPos / duration);
                position = fullPos - completedLoops * duration;
            }
            isComplete = loops > 0 && completedLoops >= loops;
            int loopIndex = completedLoops;
            float loopPos = position;
            if (isComplete) { completedLoops = loops; loopIndex = loops - 1; loopPos = duration; position = duration; }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) loopPos = duration - loopPos;
            Apply(loopPos, loopType == LoopType.Incremental ? loopIndex : 0, fromUpdate);
            if (!fromUpdate) return;
            Run(onUpdate);
            for (int i = prevLoops; i < completedLoops; i++) Run(onStepComplete);
            if (isComplete && !wasComplete)
            {
                isPlaying = false;
                Run(onComplete);
                completion?.TrySetResult(true);
            }
        }

        /// <summary>A callback as the frame loop runs it in safe mode (DOTween's default): what it throws is logged as a
        /// warning and the tweens go on.</summary>
        internal static void Run(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { UnityEngine.Debug.LogWarning("a tween callback threw, taken care of (safe mode): " + e); }
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            onKill?.Invoke();
            completion?.TrySetResult(false);
            if (this is Sequence s) foreach (var item in s.items) item.tween.DoKill();
        }

        internal Task WaitCompletion()
        {
            if (!active || isComplete) return Task.CompletedTask;
            completion ??= new TaskCompletionSource<bool>();
            return completion.Task;
        }

        internal void Rewound()
        {
            completedLoops = 0;
            position = 0;
            isComplete = false;
            elapsedDelay = 0;
            delayComplete = delay <= 0;
        }
    }

    public abstract class Tweener : Tween
    {
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);
        public abstract Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1);
    }

    // The arithmetic of one tweened value type.
    internal sealed class ValuePlugin<T>
    {
        public Func<T, T, float, T> Lerp;
        public Func<T, T, T> Add;
        public Func<T, T, T> Sub;
        public Func<T, T, float> Distance;
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        public T2 startValue, endValue, changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal ValuePlugin<T2> plugin;
        internal Func<T1, T2> read;
        internal Func<T2, T1> write;
        // Custom value at eased time (punch, jump, path): given start, end and eased 0..1.
        internal Func<T2, T2, float, T2> evaluate;
        internal Action<TweenerCore<T1, T2, TPlugOptions>> onStartup;
        bool hasStartValue;

        internal override void Startup()
        {
            var current = read(getter());
            if (!hasStartValue) startValue = current;
            if (isRelative) endValue = plugin.Add(startValue, endValue);
            if (isFrom)
            {
                var to = startValue;
                startValue = endValue;
                endValue = to;
            }
            onStartup?.Invoke(this);
            if (isSpeedBased && plugin.Distance != null && duration > 0)
                duration = plugin.Distance(startValue, endValue) / duration;
        }

        internal override void Apply(float loopPosition, int loopIndex, bool fromUpdate)
        {
            float t = duration <= 0 ? 1 : EaseAt(loopPosition);
            var from = startValue;
            var to = endValue;
            if (loopIndex > 0)
            {
                var delta = plugin.Sub(endValue, startValue);
                for (int i = 0; i < loopIndex; i++) { from = plugin.Add(from, delta); to = plugin.Add(to, delta); }
            }
            var value = evaluate != null ? evaluate(from, to, t) : plugin.Lerp(from, to, t);
            try { setter(write(value)); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }

        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
        {
            startValue = Convert(newStartValue);
            hasStartValue = true;
            if (newDuration > 0) duration = newDuration;
            Restart();
            return this;
        }

        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            endValue = Convert(newEndValue);
            if (newDuration > 0) duration = newDuration;
            if (snapStartValue) { startValue = read(getter()); hasStartValue = true; }
            Restart();
            return this;
        }

        public override Tweener ChangeValues(object newStartValue, object newEndValue, float newDuration = -1)
        {
            startValue = Convert(newStartValue);
            endValue = Convert(newEndValue);
            hasStartValue = true;
            if (newDuration > 0) duration = newDuration;
            Restart();
            return this;
        }

        /// <summary>
        /// A value of the wrong type is passed through Convert.ChangeType: an int becomes a float,
        /// and a value that cannot be converted throws InvalidCastException. DOTween instead logs a
        /// warning and leaves the tween unchanged when the new value's type does not match.
        /// </summary>
        static T2 Convert(object value) => value is T2 v ? v : (T2)System.Convert.ChangeType(value, typeof(T2));

        void Restart()
        {
            Rewound();
            startupDone = hasStartValue;
            if (!active) return;
            isPlaying = true;
            if (hasStartValue) Goto(0, false);
        }
    }
}
