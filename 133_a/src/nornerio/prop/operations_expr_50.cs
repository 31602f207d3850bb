/*
 * Roots with-response at a new PostwalkResponseVectorizer with the arglist [req]; the doc string
 * says it returns the :response of req with seqs made into vectors.
 */
namespace nornerio.prop
{
  public static class operations_expr_50
  {
      /// <summary>
      /// Binds with-response, the last step of a request.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "with-response");
          // Per the doc string, this returns :response alone rather than req, so it closes the
          // chain of req steps.
          v.bindRoot(new PostwalkResponseVectorizer());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "req"))}), clojure.lang.Keyword.intern(null, "doc"), "Returns the :response of req with its seqs made vectors"}));
      }
  }
}
