// Stands in for Unity's coroutines and yield instructions (Unity engine): Coroutine, YieldInstruction,
// WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, CustomYieldInstruction,
// WaitUntil, WaitWhile and AsyncOperation. The frame loop (Engine.cs) resumes them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float until = -1f;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0f) until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < until) return true;
                until = -1f;
                return false;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool done;
        Action<AsyncOperation> onCompleted;

        public bool isDone { get { return done; } }
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add { if (done) value(this); else onCompleted += value; }
            remove { onCompleted -= value; }
        }

        protected internal void Complete()
        {
            if (done) return;
            done = true;
            progress = 1f;
            Action<AsyncOperation> call = onCompleted;
            onCompleted = null;
            call?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal enum Wait { Frame, Seconds, EndOfFrame, Fixed, Other }

        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Wait wait;
        internal bool done;
        object current;
        int frame;
        float resumeAt;
        readonly List<Coroutine> waiters = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            running.Add(c);
            c.Advance();
            return c;
        }

        internal void Advance()
        {
            while (!done)
            {
                bool more;
                try { more = routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (!more) { Finish(); return; }
                current = routine.Current;
                frame = Time.frameCount;
                wait = Wait.Other;
                if (current is WaitForSeconds) { wait = Wait.Seconds; resumeAt = Time.time + ((WaitForSeconds)current).seconds; }
                else if (current is WaitForEndOfFrame) wait = Wait.EndOfFrame;
                else if (current is WaitForFixedUpdate) wait = Wait.Fixed;
                else if (current is IEnumerator) current = Start(owner, (IEnumerator)current);
                else if (!(current is Coroutine) && !(current is AsyncOperation)) wait = Wait.Frame;
                Coroutine child = current as Coroutine;
                if (child == null) return;
                if (!child.done) { child.waiters.Add(this); return; }
            }
        }

        internal bool Ready(Wait phase)
        {
            if (done) return false;
            switch (wait)
            {
                case Wait.Frame: return phase == Wait.Frame && frame < Time.frameCount;
                case Wait.Seconds: return phase == Wait.Frame && frame < Time.frameCount && Time.time >= resumeAt;
                case Wait.Other: return phase == Wait.Frame && current is AsyncOperation && ((AsyncOperation)current).isDone && frame < Time.frameCount;
                default: return phase == wait;
            }
        }

        void Finish()
        {
            Stop();
            foreach (Coroutine w in waiters.ToArray()) w.Advance();
        }

        internal void Stop()
        {
            done = true;
            running.Remove(this);
        }

        internal static void StopWhere(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in running.ToArray())
                if (c.owner == (object)owner && match(c)) c.Stop();
        }

        internal static void Resume(Wait phase)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.go.activeInHierarchy) { c.Stop(); continue; }
                if (c.Ready(phase)) c.Advance();
            }
        }
    }
}
