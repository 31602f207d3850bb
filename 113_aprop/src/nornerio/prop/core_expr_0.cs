/*
 * Binds prop-status to a PropStatusResolver. Its arglist passes the moment in as now, so the
 * status can be asked for at any chosen time and not only the present.
 */
namespace nornerio.prop {
  public static class core_expr_0 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "prop-status");
      fnVar.bindRoot(new PropStatusResolver());
      fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "prop"), clojure.lang.Symbol.intern((string)null, "user"), clojure.lang.Symbol.intern((string)null, "now"))}), clojure.lang.Keyword.intern((string)null, "doc"), "The item's :prop.status/* at now: used, expired, transferring, waiting or ok."));
      }
    }
  }
