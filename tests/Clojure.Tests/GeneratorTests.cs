/*
 * Checks that vector-distinct from clojure.spec.gen.alpha, given an elements generator over a
 * six-keyword deck with size and retry options, returns a test.check Generator record. It then
 * samples that generator twenty times and checks the length, uniqueness and origin of each drawn
 * vector.
 */
using clojure.lang;
using clojure.test.check.generators;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class GeneratorTests
    {
        [Fact]
        public void VectorDistinctIsTheGeneratorRecordAndDrawsDistinctElements()
        {
            object deck = Read("[:3 :4 :5 :6 :7 :8]");
            object g = Fn("clojure.spec.gen.alpha", "vector-distinct").invoke(Fn("clojure.spec.gen.alpha", "elements").invoke(deck), Read("{:min-elements 2, :max-elements 4, :max-tries 1000}"));
            Assert.IsType<Generator>(g);
            Assert.Equal(true, Fn("clojure.test.check.generators", "generator?").invoke(g));
            for (int i = 0; i < 20; i++)
            {
                object v = Fn("clojure.spec.gen.alpha", "generate").invoke(g);
                long n = Util.ConvertToLong(Core("count", v));
                Assert.InRange(n, 2L, 4L);
                // A vector has no repeats exactly when its count equals the count of its set, for
                // example 3 and 3.
                Assert.Equal(n, Util.ConvertToLong(Core("count", Core("set", v))));
                Assert.True(RT.booleanCast(Core("every?", Core("set", deck), v)));
            }
        }
    }
}
