/*
 * Binds fill-prop, which takes the same prop, user and now as prop-status. Per its doc, it stamps
 * the item and all of its children with that one now.
 */
namespace nornerio.prop {
  public static class core_expr_1 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "fill-prop");
      fnVar.bindRoot(new PropStatusTransformer());
      fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "prop"), clojure.lang.Symbol.intern((string)null, "user"), clojure.lang.Symbol.intern((string)null, "now"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Fills the item's status and created-at at now, and those of its children."));
      }
    }
  }
