/*
 * Roots the var use at a new PropEffectsHandler with the arglist [context params]; its doc string
 * names :prop/id and :user/name.
 */
namespace nornerio.prop
{
  public static class operations_expr_39
  {
      /// <summary>
      /// Binds the use operation.
      /// </summary>
      public static void eval()
      {
          // RT.var interns use in nornerio.prop.operations, and clojure.core/use keeps its own
          // root.
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "use");
          v.bindRoot(new PropEffectsHandler());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Uses the prop :prop/id of :user/name, taking effect of its rewards"}));
      }
  }
}
