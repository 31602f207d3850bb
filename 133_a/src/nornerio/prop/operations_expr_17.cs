/*
 * Roots the transact var at a new TransactionHandler and documents it as taking [context params].
 */
namespace nornerio.prop
{
  public static class operations_expr_17
  {
      /// <summary>
      /// Binds the transact operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "transact");
          v.bindRoot(new TransactionHandler());
          // The [context params] arglist is the same shape carried by entity-by-id, seeds-for-sale
          // and the other operations bound alongside.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Transacts :tx-data of params and answers with it"}));
      }
  }
}
