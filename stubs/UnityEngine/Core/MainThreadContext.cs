// Stands in for Unity's UnitySynchronizationContext (Unity engine): the main thread's SynchronizationContext, set
// by Engine.Start(); work posted to it (await continuations, Post from other threads) runs in the next frame's
// Update phase on the thread that steps the frame loop.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityEngine
{
    sealed class MainThreadContext : SynchronizationContext
    {
        readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> queue = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();
        readonly int thread = Thread.CurrentThread.ManagedThreadId;

        public override SynchronizationContext CreateCopy() { return this; }
        public override void Post(SendOrPostCallback d, object state) { queue.Enqueue(Tuple.Create(d, state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread.ManagedThreadId == thread) { d(state); return; }
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        internal void Run()
        {
            Tuple<SendOrPostCallback, object> work;
            for (int n = queue.Count; n > 0 && queue.TryDequeue(out work); n--)
            {
                try { work.Item1(work.Item2); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
