/*
 * Installs an EndingSummary instance as the root of the compute-summary var in
 * nornerio.eqw.ending, then attaches metadata. The metadata marks the var private and gives one
 * arglist that destructures the state map.
 */
using clojure.lang;

using xP = Magic.Constants;

namespace nornerio.eqw
{
    /// <summary>
    /// The class holds only the eval entry point and keeps no state of its own, so calling eval
    /// again simply rebinds the same var and rewrites its metadata.
    /// </summary>
    public static class ending_expr_52
    {
        /// <summary>
        /// RT.var creates the namespace and var if they do not exist yet, so eval does not depend
        /// on any earlier definition. setMeta replaces the var's whole metadata map, so any keys
        /// set on it before are dropped.
        /// </summary>
        public static void eval()
        {
            // The var is looked up by namespace and name, so other files that resolve the same
            // name share this binding. It must run before anything invokes compute-summary.
            var f = RT.var("nornerio.eqw.ending", "compute-summary");
            #line 890
            // Each eval binds a fresh EndingSummary. Handlers such as DeclareResultAdvance read
            // the root through getRawRoot on every call, so they pick up the new instance without
            // being rebuilt.
            f.bindRoot(new EndingSummary());
            #line 890
            // The metadata only documents the arglist and source span; it does not change how the
            // bound function is called.
            f.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)RT.mapUniqueKeys(
                                                                                 clojure.lang.Keyword.intern(null, "private"),     xP.True,
                                                                                 clojure.lang.Keyword.intern(null, "arglists"),    PersistentList.create(new object[]{(clojure.lang.APersistentVector)RT.vector(new object[]{(clojure.lang.APersistentMap)RT.mapUniqueKeys(
                                                                     clojure.lang.Keyword.intern(null, "keys"),     (clojure.lang.APersistentVector)RT.vector(new object[]{Symbol.intern(null, "boss-bid"),
                                        Symbol.intern(null, "cards-score"),
                                        Symbol.intern(null, "challenger-scorecards"),
                                        Symbol.intern(null, "boss-give-up?"),
                                        Symbol.intern(null, "bottom-cards"),
                                        Symbol.intern(null, "init-cards"),
                                        Symbol.intern(null, "bid-records"),
                                        Symbol.intern(null, "boss"),
                                        Symbol.intern(null, "early-end?")}),
                              clojure.lang.Keyword.intern(null, "as"), Symbol.intern(null, "state"))})}),
                                                                                 clojure.lang.Keyword.intern(null, "doc"),        "计算完整的游戏结果 summary，包括 players、scores、dig-info、styles、results。",
                                                                                 clojure.lang.Keyword.intern(null, "source-span"), (clojure.lang.APersistentMap)RT.mapUniqueKeys(
                                                                     clojure.lang.Keyword.intern(null, "start-line"),   890,
                                                                     clojure.lang.Keyword.intern(null, "start-column"), 2,
                                                                     clojure.lang.Keyword.intern(null, "end-line"),     920,
                                                                     clojure.lang.Keyword.intern(null, "end-column"),   28),
                                                                                 clojure.lang.Keyword.intern(null, "column"),      2,
                                                                                 clojure.lang.Keyword.intern(null, "line"),        890,
                                                                                 clojure.lang.Keyword.intern(null, "file"),        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
            #line 890
            // Nothing is returned, because the var's new root and metadata are the only effects of
            // eval.
            return;
        }
    }
}
