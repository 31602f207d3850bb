/*
 * Publishes a two-argument function of state and move in the nornerio.eqw namespace: it installs
 * the implementation as the var's root value, then attaches public metadata giving its arglists,
 * docstring and source position.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_42
    {
        /// <summary>
        /// Binds advance-move-with-compatible. It runs a normal advance first, then applies
        /// :post-compatible-effects only when the move carries them.
        /// </summary>
        public static void eval()
        {
            // RT.var finds the var or creates it if absent, so this step works whether or not the
            // name was declared earlier.
            Var advanceWithCompatibleVar = RT.var("nornerio.eqw", "advance-move-with-compatible");
            advanceWithCompatibleVar.bindRoot(new AdvanceWithCompatibleFunction());
            // There is no :private key here, so the var stays public, and setMeta replaces the
            // var's earlier metadata instead of merging into it.
            advanceWithCompatibleVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "move"))}), RT.keyword((string)null, "doc"), "执行正常 advance 后，如果 move 携带 :post-compatible-effects 则追加更新。", RT.keyword((string)null, "source-span"), RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "start-line"), 525, RT.keyword((string)null, "start-column"), 2, RT.keyword((string)null, "end-line"), 531, RT.keyword((string)null, "end-column"), 19}), RT.keyword((string)null, "column"), 2, RT.keyword((string)null, "line"), 525, RT.keyword((string)null, "file"), "/Users/builder/project/src/nornerio/eqw.cljc"}));
        }
    }
}
