/*
 * Defines nornerio.eqw/advance-state as a multimethod over the :phase of its state, with :default
 * as fallback; the :end method is added in another step. With two arguments the dispatch keyword
 * treats move as its not-found value, so a state without :phase dispatches on the move.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_expr_10
    {
        static public void eval()
        {
            IPersistentMap meta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "将当前状态 `state` 通过一个玩家行动 `move` 进展到新的状态, 返回这个新状态", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc");
            Var multi = RT.var("nornerio.eqw", "advance-state");
            multi.setMeta(meta);
            // An existing MultiFn and its methods are kept when this runs again.
            if (!(multi.hasRoot() && multi.deref() is MultiFn))
            {
                multi = RT.var("nornerio.eqw", "advance-state");
                multi.bindRoot(new MultiFn("advance-state", Keyword.intern(null, "phase"), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multi.setMeta(meta);
            }
        }
    }
}
