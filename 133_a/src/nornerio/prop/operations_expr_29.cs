/*
 * Roots numbers-compare at a new SequenceSubtract from nornerio.prop and documents it as comparing
 * two number sequences, n1 and n2.
 */
namespace nornerio.prop
{
  public static class operations_expr_29
  {
      /// <summary>
      /// Binds numbers-compare, used by the version comparator.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "numbers-compare");
          // The class is named with its full namespace here, but callers still reach the function
          // only as numbers-compare.
          v.bindRoot(new nornerio.prop.SequenceSubtract());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "n1"), clojure.lang.Symbol.intern(null, "n2"))}), clojure.lang.Keyword.intern(null, "doc"), "Compares two number sequences, the first differing position deciding"}));
      }
  }
}
