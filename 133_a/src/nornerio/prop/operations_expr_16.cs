/*
 * Roots resolve-resp at a new PropOwnerResolver taking [context resp], with a doc string saying
 * that responses carrying :db/eid become entities through the context.
 */
namespace nornerio.prop
{
  public static class operations_expr_16
  {
      /// <summary>
      /// Binds resolve-resp, which turns :db/eid answers into entities.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "resolve-resp");
          // Each eval call makes a new PropOwnerResolver instance; no instance is shared with the
          // other bindings.
          v.bindRoot(new PropOwnerResolver());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "resp"))}), clojure.lang.Keyword.intern(null, "doc"), "Resolves a response that carries :db/eid into its entity through the context"}));
      }
  }
}
