/*
 * Binds the public advance var to a new AdvanceFunction instance and sets its arglist, doc and
 * source metadata.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_40
    {
        public static void eval()
        {
            Var advanceVar = RT.var("nornerio.eqw", "advance");
            // AdvanceWithCompatibleFunction reads this var on every call, so it runs whatever
            // instance is bound here.
            advanceVar.bindRoot(new AdvanceFunction());
            advanceVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "move"))}), RT.keyword((string)null, "doc"), "给定当前游戏状态 `state`, 玩家的行动 `move`, 返回新的游戏进展", RT.keyword((string)null, "source-span"), RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "start-line"), 478, RT.keyword((string)null, "start-column"), 2, RT.keyword((string)null, "end-line"), 493, RT.keyword((string)null, "end-column"), 50}), RT.keyword((string)null, "column"), 2, RT.keyword((string)null, "line"), 478, RT.keyword((string)null, "file"), "/Users/builder/project/src/nornerio/eqw.cljc"}));
        }
    }
}
