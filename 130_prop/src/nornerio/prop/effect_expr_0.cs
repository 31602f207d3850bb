/*
 * Namespace setup for nornerio.prop.effect.impl. It makes the namespace current, refers
 * clojure.core and requires the utils namespace, then records the namespace in *loaded-libs*.
 */
namespace nornerio.prop {
	using System;
	using System.Reflection.Emit;

	using RT = clojure.lang.RT;
	using Var = clojure.lang.Var;
	using Namespace = clojure.lang.Namespace;
	using Symbol = clojure.lang.Symbol;
	using Keyword = clojure.lang.Keyword;
	using APersistentMap = clojure.lang.APersistentMap;
	using PersistentArrayMap = clojure.lang.PersistentArrayMap;
	using LispReader = clojure.lang.LispReader;

    public static class effect_expr_0 {
        /// <summary>
        /// in-ns has to run before RequireNamespaces, because refer and require act on whatever
        /// namespace is current.
        /// </summary>
        public static void eval(){
            ((clojure.lang.IFn)(object)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "nornerio.prop.effect.impl"));
            ((clojure.lang.IFn)(object)new global::RequireNamespaces())
                        .invoke();

            object currentNs = clojure.lang.Symbol.intern((string)null, "nornerio.prop.effect.impl");
            object coreNs = clojure.lang.Symbol.intern((string)null, "clojure.core");
            // The two symbols differ, so the registration always runs. The commute inside it needs
            // the transaction that runInTransaction provides.
            if(!((currentNs).Equals(coreNs)))
            {
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new global::RegisterLoadedLib());
            }
        }
    }
}
