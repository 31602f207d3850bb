/*
 * Roots with-context at a new ContextAssociator with the arglist [req context-fn]; the doc string
 * says the context that context-fn makes is put into req as :context.
 */
namespace nornerio.prop
{
  public static class operations_expr_42
  {
      /// <summary>
      /// Binds with-context, the first step of a request.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-context");
          v.bindRoot(new ContextAssociator());
          // Unlike the operations, this step takes a req and a function rather than a context and
          // params.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"), clojure.lang.Symbol.intern(null, "context-fn"))}), clojure.lang.Keyword.intern(null, "doc"), "Puts the context made by context-fn into req as :context"}));
      }
  }
}
