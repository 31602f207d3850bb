/*
 * Defines validate-act! by binding its var root to a new ActValidation instance and attaching
 * metadata, so later calls through the var reach that instance.
 */
namespace nornerio
{
    using clojure.lang;

    public static class eqw_expr_36
    {
        public static void eval()
        {
            Var validateActVar = RT.var("nornerio.eqw", "validate-act!");
            // The var stays unbound until this runs, so any call through it before then fails.
            validateActVar.bindRoot(new ActValidation());
            // The metadata marks it private, records the state and move arglist, and adds the doc
            // string and source position.
            validateActVar.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "private"), Magic.Constants.True, RT.keyword((string)null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "move"))}), RT.keyword((string)null, "doc"), "校验 move 的 act 是否与当前状态匹配，不匹配时抛出异常。\n   :give-up 和 :raise 是旁路动作，不需要匹配 next-act。", RT.keyword((string)null, "source-span"), RT.mapUniqueKeys(new object[]{RT.keyword((string)null, "start-line"), 408, RT.keyword((string)null, "start-column"), 2, RT.keyword((string)null, "end-line"), 415, RT.keyword((string)null, "end-column"), 85}), RT.keyword((string)null, "column"), 2, RT.keyword((string)null, "line"), 408, RT.keyword((string)null, "file"), "/Users/builder/project/src/nornerio/eqw.cljc"}));
        }
    }
}
