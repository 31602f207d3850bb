/*
 * Interns the var recoverable in nornerio.prop.operations, roots it at a new ErrorFactory, and
 * documents two arities: [reason msg] and [reason msg additional].
 */
namespace nornerio.prop
{
  public static class operations_expr_10
  {
      /// <summary>
      /// Binds recoverable, the builder of the errors the operations throw with a :reason.
      /// </summary>
      public static void eval()
      {
          // RT.var finds or creates the var, so running eval again rebinds the same var instead of
          // making a second one.
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "recoverable");
          v.bindRoot(new ErrorFactory());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "reason"), clojure.lang.Symbol.intern(null, "msg")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "reason"), clojure.lang.Symbol.intern(null, "msg"), clojure.lang.Symbol.intern(null, "additional"))}), clojure.lang.Keyword.intern(null, "doc"), "Builds (without throwing) an ex-info whose data carries :reason"}));
      }
  }
}
