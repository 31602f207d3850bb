/*
 * Roots extract-prop-seed at a new SeedEntityUpdater and documents the single arity [prop entity].
 */
namespace nornerio.prop
{
  public static class operations_expr_14
  {
      /// <summary>
      /// Binds extract-prop-seed, which resolves the seed of a prop through entity.
      /// </summary>
      public static void eval()
      {
          // The string arguments choose the var's namespace, not the C# namespace, so the var
          // lives in nornerio.prop.operations.
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "extract-prop-seed");
          v.bindRoot(new SeedEntityUpdater());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "prop"), clojure.lang.Symbol.intern(null, "entity"))}), clojure.lang.Keyword.intern(null, "doc"), "Replaces the :prop/seed reference of prop with its entity"}));
      }
  }
}
