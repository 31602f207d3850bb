using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void EdnPrintsAndReadsBack()
        {
            string text = "{:a [1 2.5 \"x\\ny\" \\c nil true], :b #{:k/v sym}, :c (3 {})}";
            object data = Read(text);
            Assert.True(Util.equiv(data, Read((string)Core("pr-str", data))));
            Assert.Equal("[1 \"a\" :b]", Core("pr-str", Read("[1 \"a\" :b]")));
            Assert.Equal("x1:k", Core("str", "x", 1L, K("k"), null));
        }

        [Fact]
        public void IntAndLongAreEqualWithOneHash()
        {
            Assert.Equal(true, Core("=", 40, 40L));
            Assert.Equal(Core("hash", 40), Core("hash", 40L));
            Assert.Equal(true, Core("contains?", Core("hash-set", 1L, 2L), 2));
            Assert.Equal(false, Core("=", 1, 1.0));
        }

        [Fact]
        public void LazySeqRealisesEachElementOnce()
        {
            int calls = 0;
            IFn counting = (IFn)Core("partial", Fn("clojure.core", "+"), 0L);
            object seq = Core("map", Core("comp", counting, new Counter(() => calls++)), Core("range", 3L));
            Assert.Equal(0, calls);
            Assert.True(Util.equiv(Read("[0 1 2]"), Core("vec", seq)));
            Core("doall", seq);
            Assert.Equal(3, calls);
        }

        sealed class Counter : AFn
        {
            readonly System.Action tick;
            public Counter(System.Action tick) { this.tick = tick; }
            public override object invoke(object x) { tick(); return x; }
        }
    }
}
