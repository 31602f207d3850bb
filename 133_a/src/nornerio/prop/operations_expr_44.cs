/*
 * Roots with-operation at a new OperationContextMerger, documented with the one-argument arglist
 * [req] and as running the operation that with-op-map found.
 */
namespace nornerio.prop
{
  public static class operations_expr_44
  {
      /// <summary>
      /// Binds with-operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-operation");
          // Its doc string relies on with-op-map's result, so this step comes after that one in a
          // request.
          v.bindRoot(new OperationContextMerger());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"))}), clojure.lang.Keyword.intern(null, "doc"), "Runs the operation found by with-op-map and merges its result into req"}));
      }
  }
}
