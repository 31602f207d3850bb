/*
 * Installs ShouldHideBottomCardsFn as the root of the var
 * nornerio.eqw/should-hide-bottom-cards-from-non-boss? and attaches its metadata; a second eval
 * step has no statements. HideBottomCardsFn and HideBuryMoveFn call this var's raw root at call
 * time, so this eval has to run before either of them is invoked.
 */
namespace nornerio
{
    public static class eqw_expr_122
    {
        public static void eval()
        {
            var fnVar = clojure.lang.RT.var("nornerio.eqw", "should-hide-bottom-cards-from-non-boss?");
            // bindRoot sets the root for every thread, so calling eval again swaps in a fresh
            // ShouldHideBottomCardsFn instance.
            fnVar.bindRoot(new ShouldHideBottomCardsFn());
            // The metadata marks the var :private and records one arglist [state], a docstring and
            // source-location keys.
            fnVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "private")), (object)Magic.Constants.True, (object)(clojure.lang.Keyword.intern((string)null, "arglists")), (object)(clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(clojure.lang.RT.vector((object)(clojure.lang.Symbol.intern((string)null, "state"))))})), (object)(clojure.lang.Keyword.intern((string)null, "doc")), (object)("判断当前状态下是否应对非庄家隐藏底牌。\n   当 :bottom-cards-revealed? 为 true 时（declare-bottom 后），不再隐藏。\n   SDH/EDH 使用 :hide-bottom-cards? 始终隐藏；\n   EQW/PRISAVIO 使用 :hide-buried-cards? 仅在扣底后隐藏。"), (object)(clojure.lang.Keyword.intern((string)null, "source-span")), (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "start-line")), (object)1554, (object)(clojure.lang.Keyword.intern((string)null, "start-column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "end-line")), (object)1562, (object)(clojure.lang.Keyword.intern((string)null, "end-column")), (object)65}))), (object)(clojure.lang.Keyword.intern((string)null, "column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "line")), (object)1554, (object)(clojure.lang.Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc")}))));
            return;
        }
    }

    public static class eqw_expr_123
    {
        public static void eval()
        {
        }
    }
}
