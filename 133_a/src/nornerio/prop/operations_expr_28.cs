/*
 * Binds the operations/dotted->numbers Var to a new DottedVersionSplitter, replacing any earlier
 * root, and sets its metadata.
 */
namespace nornerio.prop
{
  public static class operations_expr_28
  {
      /// <summary>
      /// Binds dotted->numbers, used by the version comparator.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "dotted->numbers");
          v.bindRoot(new nornerio.prop.DottedVersionSplitter());
          // The arglist records one parameter, dotted; setMeta replaces the whole metadata map
          // with arglists and doc.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "dotted"))}), clojure.lang.Keyword.intern(null, "doc"), "Splits a dotted version string into its numbers"}));
      }
  }
}
