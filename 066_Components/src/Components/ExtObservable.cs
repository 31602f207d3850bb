/*
 * Adds an operator that wraps an observable so that an exception thrown by the downstream
 * observer's OnNext is logged instead of reaching the source. Errors and completion pass through
 * unchanged.
 */
using System;
using UniRx;

namespace Components
{
    /// <summary>
    /// 为Observable提供方法
    /// </summary>
    public static class ExtObservable
    {
        /// <summary>
        /// 安全的订阅，OnNext中抛出的异常会被捕获并记录
        /// </summary>
        public static IObservable<T> LetObserverNextSafe<T>(this IObservable<T> raw)
        {
            return Observable.Create((IObserver<T> observer) =>
            {
                var disposable = raw.Subscribe(Observer.Create((T obj) =>
                {
                    try
                    {
                        observer.OnNext(obj);
                    }
                    catch (Exception ex)
                    {
                        DebugWrapper.LogException(ex);
                    }
                }, observer.OnError, observer.OnCompleted));
                // Disposing the returned subscription disposes the subscription to the raw source.
                return disposable;
            });
        }
    }
}
