/*
 * Roots seeds-for-sale at a new FilterSeedsHandler and documents it as a [context params]
 * operation whose doc string names :seed/selector.
 */
namespace nornerio.prop
{
  public static class operations_expr_34
  {
      /// <summary>
      /// Binds the seeds-for-sale operation.
      /// </summary>
      public static void eval()
      {
          // This var shares nornerio.prop.operations with filter-seeds and seed-pred, so all three
          // resolve under one namespace.
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "seeds-for-sale");
          v.bindRoot(new FilterSeedsHandler());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Answers with the seeds for sale that satisfy :seed/selector"}));
      }
  }
}
