/*
 * Defines nornerio.eqw/game-state as a GameStateFactory. Its metadata lists two call forms, one
 * with no argument and one with a map m, and a doc saying m overrides the default state, in which
 * :phase is :start.
 */
using clojure.lang;

namespace nornerio
{
    public static class eqw_expr_12
    {
        static public void eval()
        {
            // Binds game-state to the factory; the metadata only carries the doc and source
            // position.
            Var gameState = RT.var("nornerio.eqw", "game-state");
            gameState.bindRoot(new GameStateFactory());
            // The two arglists are listed in a single list, one vector per arity: the empty vector
            // for the zero-argument form and [m] for the override form.
            gameState.setMeta(RT.mapUniqueKeys(
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(), RT.vector(Symbol.intern(null, "m")) }),
                Keyword.intern(null, "doc"), "返回新的游戏状态. 参数 `m` 可以用于指定游戏状态中的具体内容, 用来覆盖默认值.\n   游戏状态默认至少有 `:phase` 域, 值为 `:start`",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 42, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 49, Keyword.intern(null, "end-column"), 41),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 42,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
        }
    }
}
