/*
 * Binds the advance-known-act var to a new AdvanceKnownActFunction instance and gives it private,
 * arglist, doc and source metadata.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_38
    {
        public static void eval()
        {
            Var advanceKnownActVar = RT.var("nornerio.eqw", "advance-known-act");
            // One shared instance serves every call. The class keeps no per-call state, so sharing
            // it is harmless.
            advanceKnownActVar.bindRoot(new AdvanceKnownActFunction());
            // Being private, the var is left out of the namespace's public mappings, so refer does
            // not bring it in.
            advanceKnownActVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "private"), Magic.Constants.True, RT.keyword((string)null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "move"))}), RT.keyword((string)null, "doc"), "已知 act 的正常推进路径：校验 → advance-state → 阶段转换。", RT.keyword((string)null, "source-span"), RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "start-line"), 433, RT.keyword((string)null, "start-column"), 2, RT.keyword((string)null, "end-line"), 443, RT.keyword((string)null, "end-column"), 28}), RT.keyword((string)null, "column"), 2, RT.keyword((string)null, "line"), 433, RT.keyword((string)null, "file"), "/Users/builder/project/src/nornerio/eqw.cljc"}));
        }
    }
}
