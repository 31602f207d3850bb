/*
 * Tests Clojure libraries running on the .NET Clojure runtime from C#. It covers a fun-map whose
 * computed entries are cached on their inputs, and loop-frame systems merged from several system
 * maps and driven by dispatch!, with listeners, subscriptions, timers, hyperlinks and entity
 * rendering. It also covers client utilities and editscript. Small helpers build computed entries,
 * variadic C# functions and event maps, and TwoMapSystem builds a system whose effects append to a
 * caller-owned list. Each test creates its own system. It checks results through the system's
 * deref, the db and db-kv accessors, call counters and the lists its callbacks fill.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    // One at a time with the other tests that make loop-frame systems: mk-system sets the default system they share.
    [Collection("loop-frame systems")]
    public class FrameTests
    {
        /// <summary>An fn of the map and the key, counting its calls.</summary>
        sealed class Counting : AFunction
        {
            /// <summary>
            /// Incremented before the body runs, so a body that throws still counts; the tests
            /// compare it with expected call totals to prove an entry was not recomputed.
            /// </summary>
            public int Calls;
            readonly System.Func<object, object> body;
            public Counting(System.Func<object, object> body) { this.body = body; }
            /// <summary>
            /// Only the two-argument arity is overridden. The key is dropped, so body sees just the
            /// map.
            /// </summary>
            public override object invoke(object m, object k) { Calls++; return body(m); }
        }

        /// <summary>A computed entry as the parts' system maps build it: fun-wrapper, trace-wrapper (no tracer), cache-wrapper on deps.</summary>
        static object Fnk(IFn valueFn, params string[] deps)
        {
            // Nesting order: fun-wrapper wraps valueFn innermost, trace-wrapper goes around it
            // with null as its second argument, and cache-wrapper is applied outermost.
            object w = Fn("zalnotia.fun-map.wrapper", "trace-wrapper").invoke(Fn("zalnotia.fun-map.wrapper", "fun-wrapper").invoke(valueFn), null);
            // Focus function handed to cache-wrapper: it takes the map as first argument and
            // returns a vector of the dependency values in deps order, so deps "a" on a map with
            // :a 3 yields [3]. The first test shows that changing such a value makes the entry
            // recompute.
            IFn focus = Lib(a => RT.vector(System.Array.ConvertAll(deps, d => RT.get(a[0], K(d)))));
            return Fn("zalnotia.fun-map.wrapper", "cache-wrapper").invoke(w, focus);
        }

        /// <summary>
        /// Adapts a C# delegate over the argument array to an IFn callable with any number of
        /// arguments; a[0] is the first argument.
        /// </summary>
        static IFn Lib(System.Func<object[], object> f) { return new VarArgs(f); }
        sealed class VarArgs : RestFn
        {
            readonly System.Func<object[], object> f;
            public VarArgs(System.Func<object[], object> f) { this.f = f; }
            /// <summary>
            /// RestFn hands all arguments over as one seq; RT.toArray turns it into the array the
            /// delegate indexes.
            /// </summary>
            public override object doInvoke(object args) { return f(RT.toArray(args)); }
        }

        [Fact]
        public void FunMapComputesADependentEntryOnceUntilItsInputChanges()
        {
            Require("zalnotia.fun-map");
            Assert.True(RT.isLibLoaded(Symbol.intern(null, "zalnotia.fun-map.wrapper")));
            // Reading :b gives 2 × :a, and reading :c gives :b + 1. The Counting wrappers show how
            // often each is worked out.
            var doubled = new Counting(m => Numbers.multiply(2L, RT.get(m, K("a"))));
            var plusOne = new Counting(m => Numbers.add(1L, RT.get(m, K("b"))));
            object fm = Fn("zalnotia.fun-map", "fun-map").invoke(RT.map(K("a"), 3L, K("b"), Fnk(doubled, "a"), K("c"), Fnk(plusOne, "b")));
            // With :a 3, reading :c works out :b = 6 first and then :c = 7.
            Assert.Equal(7L, RT.get(fm, K("c")));
            // These reads, including the keyword-as-function read, reuse the cached values, so
            // each counter stays at 1.
            Assert.Equal(6L, RT.get(fm, K("b")));
            Assert.Equal(7L, K("c").invoke(fm));
            Assert.Equal(1, doubled.Calls);
            Assert.Equal(1, plusOne.Calls);
            // a new input: both are worked out again, against the new map
            object fm2 = RT.assoc(fm, K("a"), 10L);
            // With :a 10, :b = 20 and :c = 21. doubled runs a second time because its focus vector
            // changed from [3] to [10].
            Assert.Equal(21L, RT.get(fm2, K("c")));
            Assert.Equal(2, doubled.Calls);
            // a merged fun-map keeps its wrappers, and its entries come out worked out
            object merged = Core("merge", fm, Fn("zalnotia.fun-map", "fun-map").invoke(RT.map(K("a"), 1L)));
            // Merging in {:a 1} gives :b = 2 and :c = 3, and the result is equivalent to a plain
            // map of worked-out values.
            Assert.True(Util.equiv(Read("{:a 1 :b 2 :c 3}"), merged));
        }

        /// <summary>
        /// Builds an event map whose event-id entry holds the keyword event-id/&lt;id&gt;. The
        /// remaining arguments follow as key/value pairs, so their count must be even; Ev("add",
        /// K("by"), 4L) carries :by 4.
        /// </summary>
        static object Ev(string id, params object[] kvs)
        {
            object[] a = new object[kvs.Length + 2];
            a[0] = K("event-id"); a[1] = Keyword.intern("event-id", id);
            kvs.CopyTo(a, 2);
            return RT.map(a);
        }

        /// <summary>A system from two system maps: a fun-map with :db and a computed :doubled, and a map of effect fns.</summary>
        static object TwoMapSystem(System.Collections.Generic.List<object> seen, IFn onAdd)
        {
            Require("zalnotia.fun-map");
            Require("nornerio.loop-frame");
            // Appends the effect's value, its second argument, to seen. It serves both :record and
            // :exception, so seen collects recorded values and the exceptions the system reports.
            IFn record = Lib(a => { seen.Add(a[1]); return null; });
            IFn second = Lib(a => RT.map(K("record"), K("second")));
            // :doubled depends only on :db and is 2 × the db's :n, so each db change recomputes
            // it.
            object doubled = Fnk(new Counting(m => Numbers.multiply(2L, RT.get(RT.get(m, K("db")), K("n")))), "db");
            object core = Fn("zalnotia.fun-map", "fun-map").invoke(RT.map(K("db"), RT.map(K("n"), 1L), K("doubled"), doubled,
                K("event-fns"), RT.map(Keyword.intern("event-id", "add"), onAdd)));
            // The :boom effect always throws, which lets a test drive the run-effect-error path.
            object effects = RT.map(K("effect-fns"), RT.map(K("record"), record, K("exception"), record, K("boom"), Lib(a => throw new System.InvalidOperationException("boom"))),
                K("event-fns"), RT.map(Keyword.intern("event-id", "add"), second));
            return Fn("nornerio.loop-frame", "mk-system").invoke(core, effects);
        }

        /// <summary>
        /// Event fn: a[0] holds :db and a[1] is the event. It returns a new db whose :n is the old
        /// :n plus the event's :by, and a :record effect carrying :by. From n 1 with :by 4 it gives
        /// n 5 and records 4.
        /// </summary>
        static readonly IFn Add = Lib(a => RT.map(K("db"), RT.map(K("n"), Numbers.add(RT.get(RT.get(a[0], K("db")), K("n")), RT.get(a[1], K("by")))), K("record"), RT.get(a[1], K("by"))));

        [Fact]
        public void LoopFrameSystemFromTwoMapsRunsEveryEventFnOfAnEventAndTheirEffects()
        {
            var seen = new System.Collections.Generic.List<object>();
            object system = TwoMapSystem(seen, Add);
            Assert.True(RT.isLibLoaded(Symbol.intern(null, "nornerio.loop-frame.event")));
            // Both add fns run: Add raises n from 1 to 5 and records 4, and second records
            // :second.
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, Ev("add", K("by"), 4L));
            Assert.Equal(5L, RT.get(Fn("nornerio.loop-frame", "db").invoke(system), K("n")));
            // :doubled follows the new db: 2 × 5 = 10.
            Assert.Equal(10L, RT.get(Core("deref", system), K("doubled")));
            Assert.Equal(2, seen.Count);
            Assert.Contains((object)4L, seen);
            Assert.Contains((object)K("second"), seen);
            // the same effect key from two system maps is a conflict
            var e = Assert.Throws<ExceptionInfo>(() => Fn("nornerio.loop-frame.system", "merge-system-map").invoke(
                RT.map(K("effect-fns"), RT.map(K("x"), Add)), RT.map(K("effect-fns"), RT.map(K("x"), Lib(a => null)))));
            Assert.Equal(K("conflict-value"), RT.get(e.getData(), K("reason")));
        }

        [Fact]
        public void AnEventWithNoFnAndAFailingEffectGoToTheExceptionEffect()
        {
            var seen = new System.Collections.Generic.List<object>();
            // onAdd returns a :boom effect, whose fn throws.
            object system = TwoMapSystem(seen, Lib(a => RT.map(K("boom"), 1L)));
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            // No fn handles event-id/nobody-listens, so an invalid-event exception is the first
            // thing the :exception effect records.
            dispatch.invoke(system, Ev("nobody-listens"));
            dispatch.invoke(system, Ev("add"));
            var invalid = (IExceptionInfo)seen[0];
            Assert.Equal(K("invalid-event"), RT.get(invalid.getData(), K("reason")));
            // seen also holds :second from the other add fn, so the search keeps only
            // ExceptionInfo items and takes the last one.
            var failed = (ExceptionInfo)seen.FindLast(x => x is ExceptionInfo);
            Assert.Equal(K("run-effect-error"), RT.get(failed.getData(), K("reason")));
            // The error names the failing effect as the [key value] pair [:boom 1] and keeps the
            // thrown exception as its inner exception.
            Assert.True(Util.equiv(RT.vector(K("boom"), 1L), RT.get(failed.getData(), K("effect"))));
            Assert.IsType<System.InvalidOperationException>(failed.InnerException);
        }

        [Fact]
        public void RegEventFnUnsubscriberStopsDelivery()
        {
            var seen = new System.Collections.Generic.List<object>();
            object system = TwoMapSystem(seen, Add);
            var heard = new System.Collections.Generic.List<object>();
            IFn listener = Lib(a => { heard.Add(a[1]); return null; });
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            // reg-event-fn! returns a function that removes this one registration when invoked.
            IFn unsubscribe = (IFn)Fn("nornerio.loop-frame", "reg-event-fn!").invoke(system, Keyword.intern("event-id", "ping"), listener);
            dispatch.invoke(system, Ev("ping"));
            Assert.Single(heard);
            unsubscribe.invoke();
            dispatch.invoke(system, Ev("ping"));
            Assert.Single(heard);
            // of two listeners, the one taken out goes and the other stays
            IFn off = (IFn)Fn("nornerio.loop-frame", "reg-event-fn!").invoke(system, Keyword.intern("event-id", "add"), listener);
            off.invoke();
            dispatch.invoke(system, Ev("add", K("by"), 1L));
            // The removed listener hears nothing, while the system's own add fns still run: n goes
            // from 1 to 2.
            Assert.Single(heard);
            Assert.Equal(2L, RT.get(Fn("nornerio.loop-frame", "db").invoke(system), K("n")));
        }

        [Fact]
        public void SubscriptionRecomputesWhenTheDbChanges()
        {
            var seen = new System.Collections.Generic.List<object>();
            object system = TwoMapSystem(seen, Add);
            Assert.True(RT.isLibLoaded(Symbol.intern(null, "nornerio.loop-frame.subscribe")));
            int calls = 0;
            // The query fn counts its runs and reads :n from the db held in its first argument.
            Fn("nornerio.loop-frame", "reg-query-fn!").invoke(system, K("n"), Lib(a => { calls++; return RT.get(RT.get(a[0], K("db")), K("n")); }));
            object reaction = Fn("nornerio.loop-frame", "subscribe!").invoke(system, K("n"));
            Assert.Equal(1L, Core("deref", reaction));
            // A second deref reuses the value, so the query ran only once.
            Assert.Equal(1L, Core("deref", reaction));
            Assert.Equal(1, calls);
            // subscribe! with the same query id returns the identical reaction object.
            Assert.Same(reaction, Fn("nornerio.loop-frame", "subscribe!").invoke(system, K("n")));
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, Ev("add", K("by"), 2L));
            // After adding 2, n is 3, and the next deref runs the query once more.
            Assert.Equal(3L, Core("deref", reaction));
            Assert.Equal(2, calls);
            var e = Assert.Throws<ExceptionInfo>(() => Fn("nornerio.loop-frame", "subscribe!").invoke(system, K("no-query")));
            Assert.Equal(K("invalid-query-id"), RT.get(e.getData(), K("reason")));
        }
        [Fact]
        public void ClientUtilsAndVec3Helpers()
        {
            Require("nornerio.integrated-client.utils");
            Require("nornerio.integrated-client.vec-utils");
            // index-of gives the position of a match and nil when there is none.
            Assert.Equal(1L, Fn("nornerio.integrated-client.utils", "index-of").invoke(Read("[\"a\" \"b\"]"), "b"));
            Assert.Null(Fn("nornerio.integrated-client.utils", "index-of").invoke(Read("[\"a\"]"), "c"));
            object m = Core("with-meta", Read("{:a 1 :b 2}"), Read("{:tag 1}"));
            // update-vals keeps the map's metadata, as the assertion on meta shows.
            object inc = Fn("nornerio.integrated-client.utils", "update-vals").invoke(m, Fn("clojure.core", "inc"));
            Assert.True(Util.equiv(Read("{:a 2 :b 3}"), inc));
            Assert.True(Util.equiv(Read("{:tag 1}"), Core("meta", inc)));
            Assert.Null(Fn("nornerio.integrated-client.utils", "safe>").invoke(3L, null));
            Assert.Null(Fn("nornerio.integrated-client.utils", "safe-parse-long").invoke("x1"));
            object v = Fn("nornerio.integrated-client.vec-utils", "vec3").invoke(1L, 2L, 3L);
            Fn("nornerio.integrated-client.vec-utils", "vec3-add!").invoke(v, Read("[1 1 1]"));
            // The changes happen in place in v. Adding [1 1 1] and then scaling by 0.5 turns 1, 2,
            // 3 into (1+1)×0.5, (2+1)×0.5, (3+1)×0.5, that is 1, 1.5, 2.
            Fn("nornerio.integrated-client.vec-utils", "vec3-scale!").invoke(v, 0.5);
            Assert.Equal(new float[] { 1f, 1.5f, 2f }, (float[])v);
        }

        [Fact]
        public void EditscriptPatchesAndIndexesAValue()
        {
            Require("editscript.core");
            Require("editscript.util.index");
            // Edits run in order: replace :a with 2, remove v[0] (leaving [2 3]), insert 9 at v[1]
            // (giving [2 9 3]), add :x under a new :m, and remove :gone.
            object edits = Read("[[[:a] :r 2] [[:v 0] :-] [[:v 1] :+ 9] [[:m :x] :+ 1] [[:gone] :-]]");
            object patched = Fn("editscript.core", "patch").invoke(Read("{:a 1 :v [1 2 3] :gone 0}"), Fn("editscript.core", "edits->script").invoke(edits));
            Assert.True(Util.equiv(Read("{:a 2 :v [2 9 3] :m {:x 1}}"), patched));
            object root = Fn("editscript.util.index", "index").invoke(Read("{:a [1 2]}"));
            Assert.Equal(4L, Fn("editscript.util.index", "get-size").invoke(root));
            Assert.Equal(3L, Fn("editscript.util.index", "get-order").invoke(root));
            // The root's first child is the :a entry; its own first child holds 1, and the next
            // sibling of that holds 2.
            object a = Fn("editscript.util.index", "get-first").invoke(root);
            Assert.Equal(K("a"), Fn("editscript.util.index", "get-key").invoke(a));
            object second = Fn("editscript.util.index", "get-next").invoke(Fn("editscript.util.index", "get-first").invoke(a));
            Assert.Equal(2L, Fn("editscript.util.index", "get-value").invoke(second));
        }

        [Fact]
        public void ADbHyperlinkWritesTheKeyValueStoreThroughTheDbTxEffect()
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.client.db-context.opener");
            // nornerio.hyperlink is not required here directly; the test relies on the namespaces
            // required above to have loaded it.
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(
                Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.hyperlink", "system-map"));
            // A db-type hyperlink whose db/update map is written into the key/value store when the
            // link is opened.
            object link = RT.map(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "db"), Keyword.intern("db", "update"), RT.map(K("volume"), 3L));
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, Ev("open-hyperlink", K("hyperlink"), link));
            IFn dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            Assert.Equal(3L, dbKv.invoke(K("volume")));
            // kv ops: append to the end of a vector, cons to the front, a path into the store
            object txs = Read("[[:db/append-in [:log] 1] [:db/append-in [:log] 2] [:db/cons-in [:seen] :a] [:db/assoc-in [:m :x] 5]]");
            Fn("nornerio.client.db-context", "execute-db-tx!").invoke(system, txs);
            // Taken again from the current system value after the transaction instead of reusing
            // the function read before it.
            dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            Assert.True(Util.equiv(Read("[1 2]"), dbKv.invoke(K("log"))));
            // cons-in adds at the front and yields a list, while append-in builds the vector [1 2]
            // in order.
            Assert.True(Util.equiv(Read("(:a)"), dbKv.invoke(K("seen"))));
            Assert.Equal(5L, dbKv.invoke(K("m"), K("x")));
            // an entity tx without an id gets the next one
            Fn("nornerio.client.db-context", "execute-db-tx!").invoke(system, Read("[{:name \"a\"}]"));
            // The entity tx has no id, so the assertions read the only entity in the db back to
            // find the id it was given.
            object entity = RT.first(Core("vals", RT.get(Fn("nornerio.loop-frame", "db").invoke(system), K("entities"))));
            object id = RT.get(entity, K("entity-id"));
            Assert.NotNull(id);
            Assert.Equal("a", RT.get(((IFn)RT.get(Core("deref", system), K("db-entity"))).invoke(id), K("name")));
        }

        [Fact]
        public void ATimerStartedByAnEventFiresItsEventsOnceDue()
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.perform.timer");
            // The lambdas capture this local, so each later assignment changes the time the system
            // sees.
            long clock = 0;
            var heard = new System.Collections.Generic.List<object>();
            object context = RT.map(K("f-game-time"), Lib(a => clock), K("f-new-timer-id"), Lib(a => K("t1")),
                K("event-fns"), RT.map(Keyword.intern("event-id", "ding"), Lib(a => { heard.Add(a[1]); return null; })));
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(
                Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.perform.timer", "system-map"), context);
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            // Started at time 0 with delay 100, so the timer is due at 100; f-new-timer-id always
            // returns the same id.
            dispatch.invoke(system, Ev("start-timer", K("delay"), 100L, K("events"), RT.vector(Ev("ding"))));
            clock = 50;
            dispatch.invoke(system, Ev("trigger-timer"));
            // At 50 the timer is not yet due.
            Assert.Empty(heard);
            clock = 150;
            dispatch.invoke(system, Ev("trigger-timer"));
            dispatch.invoke(system, Ev("trigger-timer"));
            // Two triggers after the due time fire the ding event only once.
            Assert.Single(heard);
        }

        [Fact]
        public void AUiHyperlinkOpensADynamicUiAndItsCloserClosesIt()
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.dynamic-ui");
            // A fixed ui time of 1000 becomes the opened ui's start-at.
            object context = RT.map(K("f-ui-time"), Lib(a => 1000L), K("f-new-ui-id"), Lib(a => K("new-id")));
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(
                Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.dynamic-ui", "system-map"), Fn("nornerio.hyperlink", "system-map"), context);
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            object ui = Read("{:hyperlink/type :hyperlink.type/ui :ui-id :ui-id/tip :ui {:text \"hi\"}}");
            dispatch.invoke(system, Ev("open-hyperlink", K("hyperlink"), ui));
            object opened = RT.get(RT.get(Core("deref", system), K("dynamic-ui")), Keyword.intern("ui-id", "tip"));
            Assert.Equal(1000L, RT.get(opened, K("start-at")));
            Assert.Equal("hi", RT.get(RT.get(opened, K("ui")), K("text")));
            // The ui-closer for the same ui-id removes the entry from :dynamic-ui.
            dispatch.invoke(system, Ev("open-hyperlink", K("hyperlink"), Read("{:hyperlink/type :hyperlink.type/ui-closer :ui-id :ui-id/tip}")));
            Assert.Null(RT.get(RT.get(Core("deref", system), K("dynamic-ui")), Keyword.intern("ui-id", "tip")));
        }

        [Fact]
        public void EntityRenderMakesKeepsAndRemovesRenderers()
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.client.entity-render");
            var calls = new System.Collections.Generic.List<string>();
            // Renderers are one-element arrays wrapping mk-renderer's first argument, and
            // renderer-parent unwraps them. re-renderer logs the name of its third argument and
            // keeps the same renderer, and the render effect returns its value's count.
            object context = RT.map(K("mk-renderer"), Lib(a => { calls.Add("mk " + RT.get(a[1], K("name"))); return new object[] { a[0] }; }),
                K("re-renderer"), Lib(a => { calls.Add("re " + RT.get(a[2], K("name"))); return a[0]; }),
                K("rm-renderer"), Lib(a => { calls.Add("rm"); return null; }),
                K("renderer-parent"), Lib(a => ((object[])a[0])[0]),
                K("effect-fns"), RT.map(K("render"), Lib(a => RT.count(a[1]))));
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.client.entity-render", "system-map"), context);
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            object tree = Read("({:entity-type :root :name \"root\"} ({:entity-type :card :name \"a\"}) ({:entity-type :card :name \"b\"}))");
            // The tree is put straight into the system value under :render-entity; dispatching
            // render then runs the renderer fns.
            Core("swap!", system, Fn("clojure.core", "assoc"), K("render-entity"), tree);
            dispatch.invoke(system, Ev("render"));
            // First render: renderers are made parent first, then the children in order.
            Assert.Equal(new[] { "mk root", "mk a", "mk b" }, calls);
            calls.Clear();
            Core("swap!", system, Fn("clojure.core", "assoc"), K("render-entity"), Read("({:entity-type :root :name \"root\"} ({:entity-type :card :name \"a2\"}))"));
            dispatch.invoke(system, Ev("render"));
            // The unchanged root gets no call. The first child's renderer is re-rendered with a2,
            // and the dropped second child's renderer is removed.
            Assert.Equal(new[] { "re a2", "rm" }, calls);
            // The renderer map keeps two entries, for root and a2.
            Assert.Equal(2, RT.count(RT.get(Core("deref", system), Keyword.intern("render", "renderer-map"))));
        }

        [Theory]
        [InlineData("nornerio.hyperlink.events")]
        [InlineData("nornerio.client.db-context.opener")]
        [InlineData("nornerio.client.entity-render")]
        [InlineData("nornerio.indexer")]
        [InlineData("nornerio.dynamic-ui.submit-opener")]
        [InlineData("nornerio.dynamic-ui")]
        [InlineData("nornerio.perform")]
        [InlineData("nornerio.perform.timer")]
        public void FrameNamespacesLoad(string ns)
        {
            // Each namespace must load on its own and then be reported as loaded.
            Require(ns);
            Assert.True(RT.isLibLoaded(Symbol.intern(null, ns)));
        }
    }
}
