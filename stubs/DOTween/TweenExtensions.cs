// Stand-in for DOTween's TweenExtensions: control (play, pause, kill, complete, restart) and queries of a tween.
using System.Threading.Tasks;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Complete(true);
            t.DoKill();
        }

        public static void Complete(this Tween t) => Complete(t, false);
        public static void Complete(this Tween t, bool withCallbacks)
        {
            if (t == null || !t.active || t.loops < 0) return;
            // The withCallbacks argument is ignored here. The jump always runs as a frame step, so
            // a sequence's inserted callbacks fire even when it is false. In DOTween, false skips
            // those internal sequence callbacks.
            if (!t.isComplete) t.Goto(t.FullDuration, true);
            if (t.isComplete && t.autoKill && t.sequenceParent == null) t.DoKill();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t == null || !t.active) return t;
            t.isBackwards = false;
            if (!t.isPlaying) { t.isPlaying = true; if (t.playedOnce) t.onPlay?.Invoke(); }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null || !t.active || !t.isPlaying) return t;
            t.isPlaying = false;
            t.onPause?.Invoke();
            return t;
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t == null || !t.active) return;
            if (t.startupDone) t.Goto(0, false);
            t.Rewound();
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            if (!includeDelay) t.delay = 0;
            t.delayComplete = t.delay <= 0;
            t.isBackwards = false;
            t.isPlaying = true;
            if (t.sequenceParent == null && !TweenManager.tweens.Contains(t)) TweenManager.Add(t);
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active) return;
            t.isPlaying = false;
            if (t.startupDone) t.Goto(0, false);
            t.Rewound();
            t.onRewind?.Invoke();
        }

        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t == null || !t.active) return;
            t.Goto(to, false);
            t.isPlaying = andPlay;
        }

        public static void Flip(this Tween t) { if (t != null && t.active) t.isBackwards = !t.isBackwards; }

        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;
        public static bool IsComplete(this Tween t) => t != null && t.active && t.isComplete;
        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? t.FullDuration : t.duration;
        public static float Elapsed(this Tween t, bool includeLoops = true) => includeLoops ? t.Elapsed : t.position;
        public static int CompletedLoops(this Tween t) => t.completedLoops;
        public static float Delay(this Tween t) => t.delay;
        public static int Loops(this Tween t) => t.loops;

        public static Coroutine WaitForCompletion(this Tween t) => DOTweenComponent.Wait(t);
        public static Task AsyncWaitForCompletion(this Tween t) => t.WaitCompletion();
    }
}
