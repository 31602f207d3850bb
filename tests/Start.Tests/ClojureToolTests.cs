/*
 * Checks the Clojure helpers the app relies on. ClojureObjectConverter's casts accept any number
 * kind and fall back to a default on nil or a wrong type. Its lookups and seqs treat nil as empty.
 * Clj wraps delegates as fns and reads and prints EDN that round-trips. Boot registers the app's
 * namespaces so that Require loads one and names a missing one in its error.
 */
using System;
using System.IO;
using System.Linq;
using clojure.lang;
using Nornerio.ClojureTool;
using Xunit;

namespace Start.Tests
{
    public class ClojureToolTests
    {
        [Fact]
        public void NumberCastsTakeAnyNumberKindAndFallBackToTheDefault()
        {
            // A long narrows to an int.
            Assert.Equal(5, ClojureObjectConverter.CastInt(5L));
            // 2.9 becomes 2: the fractional part is dropped, not rounded.
            Assert.Equal(2L, ClojureObjectConverter.CastLong(2.9));
            Assert.Equal(1.5f, ClojureObjectConverter.CastFloat(1.5));
            Assert.Equal(-1, ClojureObjectConverter.CastInt(null, -1));
            // A keyword is not a number, so the given default comes back.
            Assert.Equal(-1L, ClojureObjectConverter.CastLong(Clj.Keyword("x"), -1));
            // A string is not parsed: "1.5" gives the float default of 0.
            Assert.Equal(0f, ClojureObjectConverter.CastFloat("1.5"));
        }

        [Fact]
        public void BoolCastIsClojureTruthWithTheDefaultForNil()
        {
            // Only nil takes the default. false stays false even with a true default, and 0L
            // counts as true, as in Clojure truth.
            Assert.True(ClojureObjectConverter.CastBool(null, true));
            Assert.False(ClojureObjectConverter.CastBool(false, true));
            Assert.True(ClojureObjectConverter.CastBool(0L));
            Assert.False(ClojureObjectConverter.CastBool(null));
        }

        [Fact]
        public void LookupsAndSeqsTreatNilAsEmpty()
        {
            // The colon-prefixed string form gives the same namespaced keyword as
            // Clj.Keyword("field", "id").
            var map = Clj.Map(":field/id".AsKeyword(), "f1", Clj.Keyword("n"), 3L);
            Assert.Equal("f1", map.Get(Clj.Keyword("field", "id")).CastString());
            Assert.Null(ClojureObjectConverter.Get(null, Clj.Keyword("n")));
            // A missing key gives nil, which CastString turns into the given default.
            Assert.Equal("none", map.Get(Clj.Keyword("missing")).CastString("none"));
            Assert.Empty(ClojureObjectConverter.CastEnumerable(null));
            Assert.Equal(new object[] { 1L, 2L }, Clj.Vector(1L, 2L).CastEnumerable().ToArray());
            // A vector is not a map, so CastMap gives null rather than throwing.
            Assert.Null(ClojureObjectConverter.CastMap(Clj.Vector()));
        }

        [Fact]
        public void FnPassesItsArgumentsAndEdnRoundTrips()
        {
            // The FFunc cast picks the two-argument delegate, so invoke passes 1L and 2L in order
            // and the fn returns them swapped.
            IFn f = Clj.Fn((FFunc<object, object, object>)((a, b) => Clj.Vector(b, a)));
            Assert.True(Clj.Equiv(Clj.Vector(2L, 1L), f.invoke(1L, 2L)));
            var read = Clj.Read("{:a [1 2] :b \"s\"}");
            Assert.True(Clj.Equiv(Clj.Map(Clj.Keyword("a"), Clj.Vector(1L, 2L), Clj.Keyword("b"), "s"), read));
            // Printing the read value and reading it back gives an equal value.
            Assert.True(Clj.Equiv(read, Clj.Read(Clj.PrnStr(read))));
        }

        [Fact]
        public void BootRegistersThePartsSoRequireLoadsOneAndNamesAnUnknownNamespace()
        {
            // The runtime is booted in JIT mode before the namespace checks.
            Clj.Boot(Clj.Mode._JIT);
            Assert.True(RT.isLibRegistered("nornerio.integrated-client"));
            Assert.True(RT.isLibRegistered("nornerio.loop-frame"));
            Clj.Require("nornerio.gd.core");
            Assert.True(RT.isLibLoaded(Symbol.intern("nornerio.gd.core")));
            // ThrowsAny accepts any exception type; only the message naming the namespace is
            // checked.
            var e = Assert.ThrowsAny<Exception>(() => Clj.Require("nornerio.no-such-ns"));
            Assert.Contains("nornerio.no-such-ns", e.Message);
        }
    }
}
