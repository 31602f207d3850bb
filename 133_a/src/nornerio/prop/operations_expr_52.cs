/*
 * Roots batch-handler at a new SourceSpanAnnotator with the arglist [opts]; the doc string says it
 * returns a handler that runs each of :batch/ops through common-handler.
 */
namespace nornerio.prop
{
  public static class operations_expr_52
  {
      /// <summary>
      /// Binds batch-handler.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "batch-handler");
          // Only opts is taken here; per the doc string, req goes to the returned handler.
          v.bindRoot(new SourceSpanAnnotator());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "opts"))}), clojure.lang.Keyword.intern(null, "doc"), "Returns a handler that answers :op/batch by running each of :batch/ops through common-handler"}));
      }
  }
}
