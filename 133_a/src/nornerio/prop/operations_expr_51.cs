/*
 * Roots common-handler at a new OperationPipeline with the arglist [opts req]; the doc string
 * orders the steps as operation, effects, entities, output, pull and response.
 */
namespace nornerio.prop
{
  public static class operations_expr_51
  {
      /// <summary>
      /// Binds common-handler, which runs a request through every step.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "common-handler");
          // Because opts comes before req, it can be fixed by partial application to give a
          // one-argument handler.
          v.bindRoot(new OperationPipeline());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "opts"), clojure.lang.Symbol.intern(null, "req"))}), clojure.lang.Keyword.intern(null, "doc"), "Answers req: operation, effects, entities, output, pull and response in turn"}));
      }
  }
}
