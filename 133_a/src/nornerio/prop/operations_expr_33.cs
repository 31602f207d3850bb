/*
 * Roots filter-seeds at a new FilterSeedsByPredicate and records the arity [selector seeds], with
 * selector first.
 */
namespace nornerio.prop
{
  public static class operations_expr_33
  {
      /// <summary>
      /// Binds filter-seeds.
      /// </summary>
      public static void eval()
      {
          // Callers use the dashed Clojure name filter-seeds, never FilterSeedsByPredicate, so
          // renaming the class leaves them untouched.
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "filter-seeds");
          v.bindRoot(new FilterSeedsByPredicate());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "selector"), clojure.lang.Symbol.intern(null, "seeds"))}), clojure.lang.Keyword.intern(null, "doc"), "Filters the seeds that satisfy selector"}));
      }
  }
}
