/*
 * Defines begin-of in nornerio.prop.utils by binding its root to a DateRangeSplitter, which
 * truncates a date to the start of a time unit, and attaching arglists and doc metadata.
 */
namespace nornerio.prop {
    public static class utils_expr_0 {
        public static void eval() {
            clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.prop.utils", "begin-of");
            fnVar.bindRoot(new DateRangeSplitter());
            // zone-id sits in a vector after &, so it is an optional third argument, which
            // invokeTyped reads with first on its rest seq.
            fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "t"), clojure.lang.Symbol.intern((string)null, "dt"), clojure.lang.Symbol.intern((string)null, "&"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "zone-id")})})}), clojure.lang.Keyword.intern((string)null, "doc"), (object)"The start of dt's year, month, week, day, hour, minute or second, by the :time.type of t, in zone-id when given."}));
        }
    }
}
