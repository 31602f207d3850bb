/*
 * Makes a Java interface proxy something C# code can await. GetAwaiter returns the proxy itself, a
 * subclass calls Finish when the Java side answers, and await then reads the value through
 * GetResult. One lock guards the result, the done flag and the stored continuation, because Finish
 * and OnCompleted may run on different threads.
 */
using System;
using System.Runtime.CompilerServices;
using UniRx;
using Debug = UnityEngine.Debug;

namespace Components.Utils
{
    public abstract class AsyncAndroidJavaProxy<T> : UnityEngine.AndroidJavaProxy, INotifyCompletion
    {
        private T _result;
        private bool _finish;
        private Action _continuation;
        private readonly object _gate = new object();
        
        protected AsyncAndroidJavaProxy(string javaInterface) : base(javaInterface) { }
        
        protected void Finish(T result)
        {
            Action continuation;
            lock (_gate)
            {
                // A second Finish is ignored, so the first result wins.
                if (_finish) return;
                _result = result;
                _finish = true;
                continuation = _continuation;
            }
            // This runs after the lock is released, so the awaiting code never runs while the lock
            // is held.
            continuation?.Invoke();
        }

        public void OnCompleted(Action continuation)
        {
            bool runNow;
            lock (_gate)
            {
                // If Finish has already run, the continuation runs at once instead of being
                // stored.
                runNow = _finish;
                if (!runNow)
                    _continuation = continuation;
            }
            if(runNow) 
                continuation?.Invoke();
        }

        public AsyncAndroidJavaProxy<T> GetAwaiter()
        {
            return this;
        }
        
        public T GetResult()
        {
            lock (_gate) return _result;
        }
        
        public bool IsCompleted { get { lock (_gate) return _finish; } }
    }
}
