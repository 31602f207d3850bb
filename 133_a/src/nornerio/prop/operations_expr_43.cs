/*
 * Roots with-op-map at a new OperationDispatcher and documents it as taking [req operations],
 * looking up :op/name and checking the params against a spec.
 */
namespace nornerio.prop
{
  public static class operations_expr_43
  {
      /// <summary>
      /// Binds with-op-map.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-op-map");
          // The table of operations is an argument, so each caller chooses which operations a
          // request can reach.
          v.bindRoot(new OperationDispatcher());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"), clojure.lang.Symbol.intern(null, "operations"))}), clojure.lang.Keyword.intern(null, "doc"), "Finds the operation of :op/name in operations and checks the params against its spec"}));
      }
  }
}
