/*
 * Declares three vars in nornerio.eqw.core (wide-tractor-tree, append-tractor and append-pairs)
 * without binding a root value. RT.var creates each var if it is absent, and setMeta marks each
 * one as declared and records its source file.
 */
namespace nornerio.eqw
{
    public static class core_expr_77
    {
        public static void DeclareCoreVarMeta()
        {
            // setMeta replaces the var's whole metadata map rather than merging into it, so any
            // earlier metadata on the var is dropped.
            clojure.lang.RT.var("nornerio.eqw.core", "wide-tractor-tree").setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "declared"), Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
            clojure.lang.RT.var("nornerio.eqw.core", "append-tractor").setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "declared"), Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
            clojure.lang.RT.var("nornerio.eqw.core", "append-pairs").setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "declared"), Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
        }
    }
}
