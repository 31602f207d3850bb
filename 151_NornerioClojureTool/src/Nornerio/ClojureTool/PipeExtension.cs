using System;

namespace Nornerio.ClojureTool
{
    public static class PipeExtension
    {
        /// <summary>
        /// Passes the value on to f, like Clojure's -> with one step: x.Pipe(f) is f(x).
        /// </summary>
        public static TResult Pipe<T, TResult>(this T value, Func<T, TResult> f) => f(value);
    }
}
