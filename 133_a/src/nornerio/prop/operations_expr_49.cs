/*
 * Roots with-output at a new RequestPassThrough with the arglist [req log-handler]; the doc string
 * says req goes to log-handler and comes back.
 */
namespace nornerio.prop
{
  public static class operations_expr_49
  {
      /// <summary>
      /// Binds with-output.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-output");
          // The log handler is an argument, so the caller chooses where output goes.
          v.bindRoot(new RequestPassThrough());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"), clojure.lang.Symbol.intern(null, "log-handler"))}), clojure.lang.Keyword.intern(null, "doc"), "Hands req to log-handler and gives it back"}));
      }
  }
}
