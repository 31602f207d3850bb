/*
 * Checks basic Clojure runtime behaviour from C#: EDN printing and reading back, int and long
 * equality and hashing, and the laziness and caching of map. It also checks that EDN text built by
 * Zalnotia.Edn and PropPullPattern is accepted by the Clojure reader.
 */
using clojure.lang;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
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
            // The round trip covers an escaped string, a char, nil, a namespaced keyword, a symbol
            // and a list.
            Assert.True(Util.equiv(data, Read((string)Core("pr-str", data))));
            Assert.Equal("[1 \"a\" :b]", Core("pr-str", Read("[1 \"a\" :b]")));
            // str skips nil and prints a keyword with its colon, giving "x1:k".
            Assert.Equal("x1:k", Core("str", "x", 1L, K("k"), null));
        }

        [Fact]
        public void IntAndLongAreEqualWithOneHash()
        {
            Assert.Equal(true, Core("=", 40, 40L));
            Assert.Equal(Core("hash", 40), Core("hash", 40L));
            // Because the hashes agree, an int finds a long in a hash set.
            Assert.Equal(true, Core("contains?", Core("hash-set", 1L, 2L), 2));
            // An int and a double fall into different equality categories, so = is false even for
            // the same value.
            Assert.Equal(false, Core("=", 1, 1.0));
        }

        [Fact]
        public void LazySeqRealisesEachElementOnce()
        {
            int calls = 0;
            IFn counting = (IFn)Core("partial", Fn("clojure.core", "+"), 0L);
            // comp applies the Counter first, so each realised element bumps calls once before the
            // partial + adds 0.
            object seq = Core("map", Core("comp", counting, new Counter(() => calls++)), Core("range", 3L));
            // map is lazy, so building the seq calls nothing yet.
            Assert.Equal(0, calls);
            Assert.True(Util.equiv(Read("[0 1 2]"), Core("vec", seq)));
            Core("doall", seq);
            // doall after vec leaves calls at 3, because the lazy seq caches each element once it
            // is realised.
            Assert.Equal(3, calls);
        }

        [Fact]
        public void EdnBuiltByZalnotiaIsReadByTheClojureReader()
        {
            var message = Zalnotia.Edn.MapOf(
                EdnHelper.KwStrPair("event/message", "say \"hi\"\n"),
                EdnHelper.Pair(EdnHelper.ParseKw("name"), EdnHelper.Vector(Zalnotia.Edn.NewEInteger(2), Zalnotia.Edn.NewEFloat(1), Zalnotia.Edn.NewEBool(true), Zalnotia.Edn.ENull)));
            object data = Read(message.ToString());
            Assert.Equal("say \"hi\"\n", RT.get(data, Keyword.intern("event", "message")));
            Assert.True(Util.equiv(Read("[2 1.0 true nil]"), RT.get(data, K("name"))));

            object pattern = Read(PropPullPattern.PropertyAllKeysToPull().ToString());
            // The printed pull pattern is read as a collection, and one of its entries is the
            // :prop/seed pull map.
            Assert.Equal(true, Core("contains?", Core("set", pattern), Read("{:prop/seed [:seed/id]}")));
        }

        /// <summary>
        /// Runs the side effect and returns its argument unchanged, so it can sit inside comp
        /// without changing values.
        /// </summary>
        sealed class Counter : AFn
        {
            readonly System.Action tick;
            public Counter(System.Action tick) { this.tick = tick; }
            public override object invoke(object x) { tick(); return x; }
        }
    }
}
