using System;
using System.Runtime.CompilerServices;
using UniRx;
using Debug = UnityEngine.Debug;

namespace Components.Utils
{
    /// <summary>
    /// Awaitable Java listener: subclasses call Finish from their callback, and awaiting the proxy
    /// yields the result.
    /// </summary>
    public abstract class AsyncAndroidJavaProxy<T> : UnityEngine.AndroidJavaProxy, INotifyCompletion
    {
        private T _result;
        private bool _finish;
        private Action _continuation;
        
        protected AsyncAndroidJavaProxy(string javaInterface) : base(javaInterface) { }
        
        protected void Finish(T result)
        {
            // Only the first Finish counts; later callbacks are ignored.
            if (_finish) return;
            _finish = true;
            _result = result;
            _continuation?.Invoke();
        }

        /// <summary>
        /// Handles both orders: if Finish already ran, the continuation runs at once; otherwise
        /// Finish invokes it.
        /// </summary>
        public void OnCompleted(Action continuation)
        {
            _continuation = continuation;
            if(_finish) 
                _continuation?.Invoke();
        }

        public AsyncAndroidJavaProxy<T> GetAwaiter()
        {
            return this;
        }
        
        public T GetResult()
        {
            // Holds the default of T until Finish has been called.
            return _result;
        }
        
        public bool IsCompleted => _finish;
    }
}
