/*
 * Adds a HonorExperienceTransform to the transform multimethod's method table under the namespaced
 * keyword :user/honor-experience, so calls whose dispatch value equals that keyword run it.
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
    /// Registers the honour experience conversion under :user/honor-experience; it depends on
    /// transform being defined beforehand.
    /// </summary>
    public static class impl_expr_2 {
        public static void eval(){
            object multiFn = global::clojure.lang.RT.var("nornerio.prop.effect.impl", "transform").getRawRoot();
            // Interned keywords with the same namespace and name are one shared instance, so this
            // key matches dispatch values built elsewhere, and a second addMethod under it
            // replaces the earlier method.
            object dispatchValue = clojure.lang.Keyword.intern("user", "honor-experience");
            object method = new global::HonorExperienceTransform();

            ((global::clojure.lang.MultiFn)multiFn).addMethod(dispatchValue, (clojure.lang.IFn)method);
        }
    }
}
