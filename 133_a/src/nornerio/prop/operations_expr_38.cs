/*
 * Roots generate at a new GeneratePropFn, documented as a [context params] operation that makes a
 * prop from :seed/id for :user/name.
 */
namespace nornerio.prop
{
  public static class operations_expr_38
  {
      /// <summary>
      /// Binds the generate operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "generate");
          v.bindRoot(new GeneratePropFn());
          // The doc string is stored as the :doc metadata value, which is what Clojure's doc shows
          // for generate.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Generates a prop from the seed :seed/id for :user/name without payment"}));
      }
  }
}
