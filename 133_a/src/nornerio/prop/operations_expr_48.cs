/*
 * Roots with-pull at a new ParamsUpdater with the arglist [req]; the doc string says the :op/pull
 * pattern of the params is pulled out of :response.
 */
namespace nornerio.prop
{
  public static class operations_expr_48
  {
      /// <summary>
      /// Binds with-pull.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-pull");
          // The pattern travels in the params under :op/pull rather than as a separate argument.
          v.bindRoot(new ParamsUpdater());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"))}), clojure.lang.Keyword.intern(null, "doc"), "Pulls the :op/pull pattern of the params out of :response"}));
      }
  }
}
