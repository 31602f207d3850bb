using System;

namespace UniRx
{
    public static class ObservableThenExtensions
    {
        /// <summary>
        /// Chains the next step on each value: the values of the observable the selector gives.
        /// </summary>
        public static IObservable<TR> Then<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector)
        {
            return source.SelectMany(selector);
        }
    }
}
