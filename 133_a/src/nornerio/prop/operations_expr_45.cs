/*
 * Roots with-apply-effects at a new EffectContextUpdater with the arglist [req effect-fn]; the doc
 * string says the :effects of req run through effect-fn, updating :context.
 */
namespace nornerio.prop
{
  public static class operations_expr_45
  {
      /// <summary>
      /// Binds with-apply-effects.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-apply-effects");
          // As in the other bindings, each eval call makes a fresh instance and stores it as the
          // var root.
          v.bindRoot(new EffectContextUpdater());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"), clojure.lang.Symbol.intern(null, "effect-fn"))}), clojure.lang.Keyword.intern(null, "doc"), "Runs the :effects of req through effect-fn, updating :context"}));
      }
  }
}
