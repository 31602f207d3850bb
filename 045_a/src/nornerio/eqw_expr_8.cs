/*
 * Defines nornerio.eqw/init-phase as a multimethod dispatching on the :phase of the state it
 * receives, with :default as fallback; the identity method for :default is added in another step.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_expr_8
    {
        static public void eval()
        {
            IPersistentMap meta = RT.mapUniqueKeys(Keyword.intern(null, "doc"), "初始化阶段数据. 单一参数 `state` 给出当前的 gamestate, 返回 新的gamestate.", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc");
            Var multi = RT.var("nornerio.eqw", "init-phase");
            multi.setMeta(meta);
            // The check keeps an existing MultiFn, so methods added earlier survive a repeat run.
            if (!(multi.hasRoot() && multi.deref() is MultiFn))
            {
                multi = RT.var("nornerio.eqw", "init-phase");
                multi.bindRoot(new MultiFn("init-phase", Keyword.intern(null, "phase"), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                multi.setMeta(meta);
            }
        }
    }
}
