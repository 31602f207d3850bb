// Stand-in for DOTween's Sequence: tweens, intervals and callbacks placed on one timeline.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        internal readonly List<(float time, Tween tween)> items = new List<(float, Tween)>();
        internal readonly List<(float time, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();
        internal float lastInsertTime;
        float lastPosition = -1;
        int lastLoop = -1;

        internal Sequence() { easeType = Ease.Linear; }

        internal void Add(float time, Tween t)
        {
            TweenManager.Remove(t);
            t.sequenceParent = this;
            t.isPlaying = true;
            t.autoKill = false;
            float start = time + t.delay;
            t.delay = 0;
            t.delayComplete = true;
            items.Add((start, t));
            lastInsertTime = time;
            duration = Math.Max(duration, start + (t.loops < 0 ? t.duration : t.FullDuration));
        }

        internal void Shift(float by)
        {
            for (int i = 0; i < items.Count; i++) items[i] = (items[i].time + by, items[i].tween);
            for (int i = 0; i < callbacks.Count; i++) callbacks[i] = (callbacks[i].time + by, callbacks[i].callback);
            duration += by;
        }

        internal override void Startup() { }

        internal override void Apply(float loopPosition, int loopIndex, bool fromUpdate)
        {
            float p = duration <= 0 ? 0 : EaseAt(loopPosition) * duration;
            int loop = completedLoops - (isComplete ? 1 : 0);
            if (loop != lastLoop) { lastLoop = loop; lastPosition = -1; }
            foreach (var (time, tween) in items.ToArray())
            {
                if (!tween.active) continue;
                if (p >= time) tween.Goto(Math.Min(p - time, tween.loops < 0 ? p - time : tween.FullDuration), fromUpdate);
                else if (tween.startupDone) { tween.Goto(0, false); tween.Rewound(); }
            }
            // Callbacks fire only as the position moves forward past their time. DOTween also
            // fires them when a sequence plays backwards past them.
            if (fromUpdate)
                foreach (var (time, callback) in callbacks.ToArray())
                    if ((time > lastPosition || (time == 0 && lastPosition < 0)) && time <= p) Run(callback);
            lastPosition = p;
        }
    }
}
