/*
 * Roots useable at a new UseablePropsBuilder with the arglist [context params] and a doc string
 * naming :user/name.
 */
namespace nornerio.prop
{
  public static class operations_expr_37
  {
      /// <summary>
      /// Binds the useable operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "useable");
          v.bindRoot(new UseablePropsBuilder());
          // Symbol.intern with a null namespace gives unqualified symbols, so the arglist reads
          // plainly as [context params].
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Answers with the props :user/name can use"}));
      }
  }
}
