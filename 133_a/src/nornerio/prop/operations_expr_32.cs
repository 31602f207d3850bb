/*
 * Roots seed-pred at a new SelectorFactory with the one-argument arglist [selector] and a doc
 * string saying it returns a predicate.
 */
namespace nornerio.prop
{
  public static class operations_expr_32
  {
      /// <summary>
      /// Binds seed-pred, which turns a seed selector into a predicate.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "seed-pred");
          // The :arglists metadata only documents calls; it does not limit which arities the bound
          // function accepts.
          v.bindRoot(new SelectorFactory());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "selector"))}), clojure.lang.Keyword.intern(null, "doc"), "Returns the predicate of the seeds that satisfy selector"}));
      }
  }
}
