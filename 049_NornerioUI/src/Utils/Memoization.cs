/*
 * Wraps a function with an unbounded dictionary cache, so each distinct input is computed once and
 * its result kept while the wrapper lives; a null input throws.
 */
using System;
using System.Collections.Generic;

namespace Nornerio.UI.Utils
{
    public static class Memoization
    {
        public static Func<TIn, TOut> Memoize<TIn, TOut>(Func<TIn, TOut> f)
        {
            var mem = new Dictionary<TIn, TOut>();

            return input =>
            {
                if (mem.TryGetValue(input, out var value))
                {
                    return value;
                }

                var output = f(input);
                mem[input] = output;

                return output;
            };
        }
    }
}
