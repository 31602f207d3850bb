/*
 * Roots recycle at a new RecycleRequestHandler from nornerio.prop and documents it as a [context
 * params] operation over :prop/id and :user/name.
 */
namespace nornerio.prop
{
  public static class operations_expr_40
  {
      /// <summary>
      /// Binds the recycle operation.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "recycle");
          // Each eval replaces any earlier root, so loading twice leaves only the handler made
          // last bound to the var.
          v.bindRoot(new nornerio.prop.RecycleRequestHandler());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Recycles the prop :prop/id of :user/name for its recycle rewards"}));
      }
  }
}
