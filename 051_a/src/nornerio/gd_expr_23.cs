/*
 * Creates the act-available-moves multimethod once. Its metadata is set first, and a new MultiFn
 * is bound only when the var has no root or its root is not already a MultiFn. That MultiFn uses
 * ActAvailableMovesDefaultFn for dispatch, :default as the default dispatch value and the global
 * hierarchy. Running eval again keeps an existing MultiFn together with its registered methods.
 */
using Magic;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_23
    {
        #region Constants

        #endregion

        public static void eval()
        {
            var movesVar = RT.var("nornerio.gd", "act-available-moves");
            movesVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "指定动作、指定位置的可用move", Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            var hasRoot = movesVar.hasRoot();
            if (!(hasRoot && movesVar.deref() is MultiFn))
            {
                var boundVar = RT.var("nornerio.gd", "act-available-moves");
                // The dispatch function returns its third argument, so (act-available-moves state
                // pos act ...) runs the method registered for act, such as :flop or
                // :declare-level.
                boundVar.bindRoot(new MultiFn("act-available-moves", (IFn)((IObj)new ActAvailableMovesDefaultFn()).withMeta(RT.mapUniqueKeys(Keyword.intern(null, "line"), 403, Keyword.intern(null, "column"), 12, Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 403, Keyword.intern(null, "start-column"), 12, Keyword.intern(null, "end-line"), 403, Keyword.intern(null, "end-column"), 63))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                boundVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "指定动作、指定位置的可用move", Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            }
        }
    }
}
