/*
 * Roots with-extract-entity at a new ContextResponseUpdater with the arglist [req context-fn]; the
 * doc string speaks of resolving :response entities against the fresh context.
 */
namespace nornerio.prop
{
  public static class operations_expr_46
  {
      /// <summary>
      /// Binds with-extract-entity.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-extract-entity");
          // context-fn is passed in here as in with-context, because the doc string calls for a
          // fresh context rather than the one already in req.
          v.bindRoot(new ContextResponseUpdater());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"), clojure.lang.Symbol.intern(null, "context-fn"))}), clojure.lang.Keyword.intern(null, "doc"), "Resolves the entities of :response against the fresh context"}));
      }
  }
}
