/*
 * Interns assert-ex in nornerio.prop.operations, roots it at a new AssertExFn, and records its
 * arglists, [pred data] and [pred data msg], along with a doc string.
 */
namespace nornerio.prop
{
  public static class operations_expr_12
  {
      /// <summary>
      /// Binds assert-ex, the check every rule raises its reason through.
      /// </summary>
      public static void eval()
      {
          clojure.lang.Var v = clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");
          v.bindRoot(new AssertExFn());
          // setMeta replaces the var's whole metadata map, so arglists and doc must both be given
          // here in one call.
          v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "pred"), clojure.lang.Symbol.intern(null, "data")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "pred"), clojure.lang.Symbol.intern(null, "data"), clojure.lang.Symbol.intern(null, "msg"))}), clojure.lang.Keyword.intern(null, "doc"), "Throws ex-info with data when pred is false or nil"}));
      }
  }
}
