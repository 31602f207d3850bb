/*
 * Binds the operations/str->int Var to a new IntParser and records a one-argument arglist [s] with
 * a doc string.
 */
namespace nornerio.prop
{
  public static class operations_expr_27
  {
      /// <summary>
      /// Binds str->int, used by dotted->numbers.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "str->int");
          v.bindRoot(new nornerio.prop.IntParser());
          // setMeta replaces the Var's whole metadata map, dropping any earlier keys.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "s"))}), clojure.lang.Keyword.intern(null, "doc"), "Parses a string to an int"}));
      }
  }
}
