/*
 * Roots pull at a new PullInvoker, documented with [data pattern]: the keys of pattern are
 * selected from data, and nested maps pull their values.
 */
namespace nornerio.prop
{
  public static class operations_expr_47
  {
      /// <summary>
      /// Binds pull.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "pull");
          // Unlike the with- steps, pull takes no req, so it works on plain data.
          v.bindRoot(new PullInvoker());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "data"), clojure.lang.Symbol.intern(null, "pattern"))}), clojure.lang.Keyword.intern(null, "doc"), "Selects from data the keys of pattern, nested maps pulling their values"}));
      }
  }
}
