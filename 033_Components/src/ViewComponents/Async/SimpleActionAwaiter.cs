using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ViewComponents.Async
{
    /// <summary>
    /// Single-use awaiter: completed exactly once and awaited by at most one continuation.
    /// </summary>
    public class SimpleActionAwaiter : INotifyCompletion
    {
        private bool _isDone;
        private Exception _exception;
        private Action _continuation;

        public bool IsCompleted => _isDone;

        public void GetResult()
        {
            // Calling GetResult before completion throws.
            Assert(_isDone);

            if (_exception != null)
                ExceptionDispatchInfo.Capture(_exception).Throw();
        }

        public void Complete(Exception e)
        {
            Assert(!_isDone);

            _isDone = true;
            _exception = e;

            // If the continuation is not yet registered, the awaiting code sees IsCompleted and
            // does not register one.
            if (_continuation != null)
                UnitySynchronizationContext.RunOnUnityScheduler(_continuation);
        }

        void INotifyCompletion.OnCompleted(Action continuation)
        {
            // A second await on the same instance throws.
            Assert(_continuation == null);
            Assert(!_isDone);

            _continuation = continuation;
        }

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
