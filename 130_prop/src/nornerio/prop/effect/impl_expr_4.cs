/*
 * Creates the aggregate-store multimethod of nornerio.prop.effect.impl the way defmulti does.
 * Metadata with a doc string and a source file goes on the var. Only when the var's root is not
 * already a MultiFn is a new one built and bound, so loading again leaves existing methods in
 * place.
 */
namespace nornerio.prop.effect {
	using System.Reflection.Emit;

	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Namespace = clojure.lang.Namespace;
	using Symbol = clojure.lang.Symbol;
	using Keyword = clojure.lang.Keyword;
	using APersistentMap = clojure.lang.APersistentMap;
	using PersistentArrayMap = clojure.lang.PersistentArrayMap;
	using LispReader = clojure.lang.LispReader;

    public static class impl_expr_4 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"将 store 的一个 kv 叠加到奖项上", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
            clojure.lang.Var v = local_var;
            bool b = v.hasRoot();
            // When hasRoot is false the tested value is null, which is not a MultiFn, so a fresh
            // var also gets a multimethod.
            if(!(((b ? ((clojure.lang.IDeref)v).deref() : (clojure.lang.Var)null) is global::clojure.lang.MultiFn)))
            {
                Var local_var0 = clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
                // PassThroughAggregate returns the fourth argument, so aggregate-store called with
                // (context, item, store, :entity/duration) picks the method registered for
                // :entity/duration. A key with no method of its own falls to the :default method
                // if one exists; otherwise Clojure's MultiFn throws. Dispatch values are related
                // through clojure.core/global-hierarchy.
                object local_init = new global::clojure.lang.MultiFn("aggregate-store", (clojure.lang.IFn)((clojure.lang.IObj)new global::PassThroughAggregate().withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "line"), (object)(22), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(12), (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(22), (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(12), (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(22), (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(43))))), (object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.var("clojure.core", "global-hierarchy"));
                local_var0.bindRoot(local_init);
                object local_meta0 = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"将 store 的一个 kv 叠加到奖项上", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
                // Metadata is set again after binding, with the same doc and file as the first
                // setMeta.
                local_var0.setMeta((clojure.lang.IPersistentMap)local_meta0);
            }
        }
    }
}
