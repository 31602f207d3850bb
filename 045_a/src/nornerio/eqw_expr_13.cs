/*
 * Defines the private var next-phase as a NextPhaseFunction with the arglist [phase]. Its doc
 * lists the phases in order: :start, :bid, :trump, :bury, :play and :end.
 */
using clojure.lang;

namespace nornerio
{
    /// <summary>
    /// next-phase is private, so it is only called from inside this namespace.
    /// </summary>
    public static class eqw_expr_13
    {
        static public void eval()
        {
            Var nextPhase = RT.var("nornerio.eqw", "next-phase");
            nextPhase.bindRoot(new NextPhaseFunction());
            // :private true is set in the metadata, which keeps the var out of ns-publics. It is
            // set together with the arglist, the doc and the source position, because setMeta sets
            // the whole map at once.
            nextPhase.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "private"), Magic.Constants.True,
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "phase")) }),
                Keyword.intern(null, "doc"), "本类游戏的阶段, 分别是 `:start` 开始, `:bid` 叫分,\n   `:trump` 定主, `:bury` 埋底, `:play` 打牌, `:end` 结束",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 51, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 56, Keyword.intern(null, "end-column"), 55),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 51,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }
}
