/*
 * Hooks a BalanceTransform into the transform multimethod so that the dispatch value :user/balance
 * selects it, while methods already registered under other keys stay as they are.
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
    /// Registers the balance conversion under :user/balance; this must run after transform has been
    /// created.
    /// </summary>
    public static class impl_expr_3 {
        public static void eval(){
            object multiFn = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "transform").getRawRoot();
            object dispatchValue = clojure.lang.Keyword.intern("user", "balance");
            // A new instance is made on each eval, so running this file again binds :user/balance
            // to the new object in place of the old one.
            object method = new global::BalanceTransform();

            ((global::clojure.lang.MultiFn)multiFn).addMethod(dispatchValue, (clojure.lang.IFn)method);
        }
    }
}
