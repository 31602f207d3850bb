/*
 * Adds a DurationAggregate to the aggregate-store multimethod under :entity/duration, so a store
 * entry with that key uses this method instead of the :default one.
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

    /// <summary>
    /// Registers the :entity/duration handler, which sets item expiry from the store's duration.
    /// </summary>
    public static class impl_expr_5 {
        public static void eval(){
            // Must run after impl_expr_4 has bound this var's root to a MultiFn, or the cast below
            // fails.
            object multiFn = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store").getRawRoot();
            object dispatchValue = clojure.lang.Keyword.intern("entity", "duration");
            object method = new global::DurationAggregate();

            ((global::clojure.lang.MultiFn)multiFn).addMethod(dispatchValue, (clojure.lang.IFn)method);
        }
    }
}
