/*
 * Completion handle for await: Complete records the outcome and OnCompleted registers the
 * continuation, in either order. Whichever of the two comes second schedules the continuation on
 * the Unity context. GetResult then rethrows any stored exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ViewComponents.Async
{
    public class SimpleActionAwaiter : INotifyCompletion
    {
        private bool _isDone;
        private Exception _exception;
        private Action _continuation;
        private readonly object _lock = new object();

        public bool IsCompleted => _isDone;

        public void GetResult()
        {
            Assert(_isDone);

            if (_exception != null)
                ExceptionDispatchInfo.Capture(_exception).Throw();
        }

        public void Complete(Exception e)
        {
            Action continuation;
            lock (_lock)
            {
                // Completing twice, or registering a second continuation, throws through Assert.
                Assert(!_isDone);

                _isDone = true;
                _exception = e;
                // Done flag and continuation are swapped under the same lock as in OnCompleted, so
                // a continuation registered at the same moment is run by exactly one side.
                continuation = _continuation;
            }

            // If the continuation is not yet registered, OnCompleted schedules it when it is
            // registered.
            if (continuation != null)
                UnitySynchronizationContext.RunOnUnityScheduler(continuation);
        }

        void INotifyCompletion.OnCompleted(Action continuation)
        {
            bool runNow;
            lock (_lock)
            {
                Assert(_continuation == null);

                _continuation = continuation;
                runNow = _isDone;
            }

            if (runNow)
                UnitySynchronizationContext.RunOnUnityScheduler(continuation);
        }

        /// <summary>
        /// Returning itself lets a SimpleActionAwaiter be awaited directly.
        /// </summary>
        public SimpleActionAwaiter GetAwaiter()
        {
            return this;
        }

        static void Assert(bool condition)
        {
            if (!condition)
            {
                throw new Exception("Assert hit in UnityAsyncUtil package!");
            }
        }
    }
}
