/*
 * Defines nornerio.eqw/validate-move as a multimethod over :phase with a :default fallback. The
 * dispatch keyword is called with both state and move, so move acts as its not-found value and a
 * state without :phase dispatches on the move itself.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_expr_9
    {
        static public void eval()
        {
            IPersistentMap meta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "对于当前的 `state`, 检查一个玩家行动 move 是否合法. 如果不合法则返回一个\n   keyword 标识其原因, 否则返回 nil", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc");
            Var multi = RT.var("nornerio.eqw", "validate-move");
            multi.setMeta(meta);
            // Only an unbound var or a non-MultiFn root gets a fresh multimethod.
            if (!(multi.hasRoot() && multi.deref() is MultiFn))
            {
                multi = RT.var("nornerio.eqw", "validate-move");
                multi.bindRoot(new MultiFn("validate-move", Keyword.intern(null, "phase"), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multi.setMeta(meta);
            }
        }
    }
}
