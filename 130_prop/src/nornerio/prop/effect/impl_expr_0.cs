/*
 * Defines the transform var of nornerio.prop.effect.impl as a multimethod, in the manner of
 * Clojure's defmulti. The doc and file metadata go on the var first. If the var's root already
 * holds a MultiFn nothing else happens, so running eval again keeps any methods already added.
 * Otherwise a new MultiFn is bound as the root and the same metadata is set again on the var.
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

    public static class impl_expr_0 {
        public static void eval(){
            Var local_var = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "transform");
            object local_meta = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"对外部转入的属性值做必要转换", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
            local_var.setMeta((clojure.lang.IPersistentMap)local_meta);
            clojure.lang.Var v = local_var;
            // An unbound var has no root, so the tested value is null and a new multimethod is
            // created.
            bool b = v.hasRoot();
            if(!(((b ? ((clojure.lang.IDeref)v).deref() : (clojure.lang.Var)null) is global::clojure.lang.MultiFn)))
            {
                Var local_var0 = clojure.lang.RT.var("nornerio.prop.effect.impl", "transform");
                // Dispatch goes through TransformDispatch, so the first call argument picks the
                // method. :default is the fallback dispatch value, and
                // clojure.core/global-hierarchy resolves isa? relations between dispatch values.
                // The attached metadata only records source positions.
                object local_init = new global::clojure.lang.MultiFn("transform", (clojure.lang.IFn)((clojure.lang.IObj)new global::TransformDispatch().withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "line"), (object)(6), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(12), (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(6), (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(12), (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(6), (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(25))))), (object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.var("clojure.core", "global-hierarchy"));
                // bindRoot sets the value seen by every thread that has no binding of its own.
                local_var0.bindRoot(local_init);
                object local_meta0 = clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"对外部转入的属性值做必要转换", (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/prop-logic-master/src/nornerio/prop/effect/impl.cljc");
                local_var0.setMeta((clojure.lang.IPersistentMap)local_meta0);
            }
        }
    }
}
