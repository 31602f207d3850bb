/*
 * Binds the operations/buy Var to a new BuyPropHandler, then attaches arglists and doc metadata to
 * it.
 */
namespace nornerio.prop
{
  public static class operations_expr_23
  {
      /// <summary>
      /// Binds the buy operation; it goes after assert-price, whose methods it calls.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "buy");
          // The root is replaced unconditionally, so reloading swaps in a fresh handler instead of
          // keeping the old one.
          v.bindRoot(new nornerio.prop.BuyPropHandler());
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "params"))}), clojure.lang.Keyword.intern(null, "doc"), "Buys a prop from the seed :seed/id for :user/name, paying its price"}));
      }
  }
}
