using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class FrameTests
    {
        /// <summary>An fn of the map and the key, counting its calls.</summary>
        sealed class Counting : AFunction
        {
            public int Calls;
            readonly System.Func<object, object> body;
            public Counting(System.Func<object, object> body) { this.body = body; }
            public override object invoke(object m, object k) { Calls++; return body(m); }
        }

        static object Fnk(IFn valueFn, params string[] deps)
        {
            IFn wrapped = Fn("zalnotia.fun-map.wrapper", "trace-wrapper");
            object w = wrapped.invoke(Fn("zalnotia.fun-map.wrapper", "fun-wrapper").invoke(valueFn), null);
            IFn focus = Lib(a => RT.vector(System.Array.ConvertAll(deps, d => RT.get(a[0], K(d)))));
            return Fn("zalnotia.fun-map.wrapper", "cache-wrapper").invoke(w, focus);
        }

        static IFn Lib(System.Func<object[], object> f) { return new VarArgs(f); }
        sealed class VarArgs : RestFn
        {
            readonly System.Func<object[], object> f;
            public VarArgs(System.Func<object[], object> f) { this.f = f; }
            public override object doInvoke(object args) { return f(RT.toArray(args)); }
        }

        [Fact]
        public void FunMapComputesADependentEntryOnceUntilItsInputChanges()
        {
            Require("zalnotia.fun-map");
            Assert.True(RT.isLibLoaded(Symbol.intern(null, "zalnotia.fun-map.wrapper")));
            var doubled = new Counting(m => Numbers.multiply(2L, RT.get(m, K("a"))));
            var plusOne = new Counting(m => Numbers.add(1L, RT.get(m, K("b"))));
            object fm = Fn("zalnotia.fun-map", "fun-map").invoke(RT.map(K("a"), 3L, K("b"), Fnk(doubled, "a"), K("c"), Fnk(plusOne, "b")));
            Assert.Equal(7L, RT.get(fm, K("c")));
            Assert.Equal(6L, RT.get(fm, K("b")));
            Assert.Equal(7L, K("c").invoke(fm));
            Assert.Equal(1, doubled.Calls);
            Assert.Equal(1, plusOne.Calls);
            // a new input: both are worked out again, against the new map
            object fm2 = RT.assoc(fm, K("a"), 10L);
            Assert.Equal(21L, RT.get(fm2, K("c")));
            Assert.Equal(2, doubled.Calls);
            // a merged fun-map keeps its wrappers, and its entries come out worked out
            object merged = Core("merge", fm, Fn("zalnotia.fun-map", "fun-map").invoke(RT.map(K("a"), 1L)));
            Assert.True(Util.equiv(Read("{:a 1 :b 2 :c 3}"), merged));
        }
    }
}
