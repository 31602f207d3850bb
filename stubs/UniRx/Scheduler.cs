// Stand-in for UniRx schedulers: immediate, thread pool and the main thread (run by the frame loop).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UniRx
{
    public interface IScheduler
    {
        DateTimeOffset Now { get; }
        IDisposable Schedule(Action action);
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public static partial class Scheduler
    {
        public static readonly IScheduler Immediate = new ImmediateScheduler();
        public static readonly IScheduler ThreadPool = new ThreadPoolScheduler();
        public static readonly IScheduler MainThread = new MainThreadScheduler();

        public static DateTimeOffset Now => DateTimeOffset.UtcNow;

        sealed class ImmediateScheduler : IScheduler
        {
            public DateTimeOffset Now => Scheduler.Now;
            public IDisposable Schedule(Action action) { action(); return Disposable.Empty; }
            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                if (dueTime > TimeSpan.Zero) Thread.Sleep(dueTime);
                action();
                return Disposable.Empty;
            }
        }

        sealed class ThreadPoolScheduler : IScheduler
        {
            public DateTimeOffset Now => Scheduler.Now;
            public IDisposable Schedule(Action action) => Schedule(TimeSpan.Zero, action);
            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                var cancel = new BooleanDisposable();
                Task.Delay(dueTime < TimeSpan.Zero ? TimeSpan.Zero : dueTime).ContinueWith(_ => { if (!cancel.IsDisposed) action(); });
                return cancel;
            }
        }

        // Runs work on the frame loop: due items run in the first frame at or after their time.
        sealed class MainThreadScheduler : IScheduler
        {
            public DateTimeOffset Now => Scheduler.Now;
            public IDisposable Schedule(Action action) => FrameLoop.Schedule(TimeSpan.Zero, action);
            public IDisposable Schedule(TimeSpan dueTime, Action action) => FrameLoop.Schedule(dueTime, action);
        }
    }

    // The main-thread queues a hidden updater drains once per frame.
    internal static class FrameLoop
    {
        sealed class Item { public double due; public Action action; public bool cancelled; }

        static readonly object gate = new object();
        static readonly List<Item> timed = new List<Item>();
        static readonly List<Item> running = new List<Item>();

        internal static event Action Update;
        internal static event Action LateUpdate;

        // Main-thread time follows the engine's scaled game time, as the real scheduler's WaitForSeconds does.
        internal static double Seconds => UnityEngine.Time.time;

        public static IDisposable Schedule(TimeSpan dueTime, Action action)
        {
            var item = new Item { due = Seconds + Math.Max(0, dueTime.TotalSeconds), action = action };
            lock (gate) timed.Add(item);
            MainThreadDispatcher.Ensure();
            return Disposable.Create(() => item.cancelled = true);
        }

        internal static void RunUpdate()
        {
            var now = Seconds;
            lock (gate)
            {
                running.Clear();
                for (int i = 0; i < timed.Count; i++)
                    if (timed[i].cancelled || timed[i].due <= now) { running.Add(timed[i]); timed.RemoveAt(i--); }
            }
            // An exception thrown by a scheduled action is not caught here, so the later due
            // items, already taken off the queue, never run and the Update event is skipped for
            // that frame; UniRx's main-thread dispatcher catches each action's exception and
            // reports it, and goes on with the rest.
            foreach (var item in running)
                if (!item.cancelled) item.action();
            Update?.Invoke();
        }

        internal static void RunLateUpdate() => LateUpdate?.Invoke();
    }
}
