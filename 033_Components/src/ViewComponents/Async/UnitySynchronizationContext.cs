/*
 * Captures the synchronization context current before the first scene loads as the Unity
 * main-thread context, and runs actions on it: inline when already on that context, otherwise
 * posted. The Task extensions attach continuations that move back to that context before calling
 * the action.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace ViewComponents.Async
{
    public static class UnitySynchronizationContext
    {
        static SynchronizationContext _unitySynchronizationContext;

        public static void RunOnUnityScheduler(Action action)
        {
            if (SynchronizationContext.Current == _unitySynchronizationContext)
            {
                action();
            }
            else
            {
                _unitySynchronizationContext.Post(_ => action(), null);
            }
        }

        public static void RunOnUnityScheduler<T>(Action<T> action, T state)
        {
            if (SynchronizationContext.Current == _unitySynchronizationContext)
            {
                action(state);
            }
            else
            {
                _unitySynchronizationContext.Post(st => action((T)st), state);
            }
        }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void InitSyncContext()
        {
            _unitySynchronizationContext = SynchronizationContext.Current;
        }


        // 将Task运行切换回Unity主线程
        public static Task ContinueWithUnityContext(this Task task, Action<Task> action)
        {
            // ContinueWith runs on the default scheduler, so the finished task is then handed with
            // the action to RunOnUnityScheduler.
            return task.ContinueWith(t => RunOnUnityScheduler(action, t));
        }

        public static Task ContinueWithUnityContext<T>(this Task<T> task, Action<Task<T>> action)
        {
            return task.ContinueWith(t => RunOnUnityScheduler(action, t));
        }
    }
}
