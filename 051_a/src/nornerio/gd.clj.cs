/*
 * Marks each name in a fixed list as a declared var in the nornerio.gd namespace and records the
 * source file, by looping over the names and setting a two-entry metadata map on each var.
 */
namespace nornerio {
    public static class gd_expr_5 {
        const string SourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc";

        /// <summary>
        /// Each name here becomes a var in nornerio.gd, so a misspelling registers metadata on a
        /// separate var.
        /// </summary>
        static readonly string[] DeclaredVars = new string[] {
            "advance",
            "possible-moves",
            "moves-from",
            "instantiate-moves",
            "sort-cards-in-move",
            "on-table-combi",
            "sort-moves",
            "retain-larger-moves",
            "advance-new-version-move",
            "advance-move-with-compatible"
        };

        /// <summary>
        /// Calling this again rebuilds and sets the same maps, so repeated calls leave the metadata
        /// unchanged.
        /// </summary>
        public static void RegisterVarMetadata() {
            foreach (string name in DeclaredVars) {
                // A null namespace makes the keys the unqualified :declared and :file;
                // mapUniqueKeys expects distinct keys, which these two are.
                clojure.lang.IPersistentMap meta = (clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {
                    clojure.lang.Keyword.intern((string)null, "declared"), Magic.Constants.True,
                    clojure.lang.Keyword.intern((string)null, "file"), SourceFile
                });
                // RT.var interns the var if it does not exist yet, and setMeta replaces its
                // existing metadata rather than merging into it.
                clojure.lang.RT.@var("nornerio.gd", name).setMeta(meta);
            }
        }
    }
}
