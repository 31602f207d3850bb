/*
 * Roots the var assert-limit at a new OwnLimitCheck and gives it one four-argument arglist
 * (useable-props, in-effect-used-props, owner and seed) plus a doc string.
 */
namespace nornerio.prop
{
  public static class operations_expr_13
  {
      /// <summary>
      /// Binds assert-limit, the own-limit check of a seed category.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "assert-limit");
          // bindRoot swaps the root that every later dereference of the var sees; a caller already
          // holding the old function value keeps it.
          v.bindRoot(new OwnLimitCheck());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "useable-props"), clojure.lang.Symbol.intern(null, "in-effect-used-props"), clojure.lang.Symbol.intern(null, "owner"), clojure.lang.Symbol.intern(null, "seed"))}), clojure.lang.Keyword.intern(null, "doc"), "Checks that owner holds fewer props of the seed category than its own limit"}));
      }
  }
}
