/*
 * Binds make-time, which turns a :time.type and a value into a point in time, worked out from the
 * now and zone-id it is passed.
 */
namespace nornerio.prop {
  public static class core_expr_5 {
    public static void eval() {
      clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.prop.core", "make-time");
      fnVar.bindRoot(new TimeOffsetApplier());
      fnVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "time-type"), clojure.lang.Symbol.intern((string)null, "value"), clojure.lang.Symbol.intern((string)null, "now"), clojure.lang.Symbol.intern((string)null, "zone-id"))}), clojure.lang.Keyword.intern((string)null, "doc"), "A point in time from a :time.type and a value, at now in zone-id."));
      }
    }
  }
