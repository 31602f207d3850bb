/*
 * Binds HideBottomCardsFn as the root of nornerio.eqw/hide-bottom-cards and sets that var's
 * metadata; a second eval step has no statements. The docstring says the function blanks the
 * bottom cards in state sent to non-boss players. Hiding them from everyone before the dealer is
 * declared is left to the interface layer, so clients keep the real cards to advance locally.
 */
namespace nornerio
{
    public static class eqw_expr_124
    {
        public static void eval()
        {
            // RT.var interns the var when the namespace lacks it, so this works even if nothing
            // else has defined hide-bottom-cards yet.
            var fnVar = clojure.lang.RT.var("nornerio.eqw", "hide-bottom-cards");
            fnVar.bindRoot(new HideBottomCardsFn());
            // Unlike the should-hide var, no :private key is set here, and the arglist is [state
            // pos], matching HasArity(2).
            fnVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "arglists")), (object)(clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(clojure.lang.RT.vector((object)(clojure.lang.Symbol.intern((string)null, "state")), (object)(clojure.lang.Symbol.intern((string)null, "pos"))))})), (object)(clojure.lang.Keyword.intern((string)null, "doc")), (object)("将 state 中的 :bottom-cards 按非庄家可见规则隐藏为未知牌。\n   用于 hide-should-not-know 在服务端下发给非庄家的 state 里抹掉底牌内容。\n   注意：此处**不处理** EQW/PRISAVIO declare-dealer 前的全员隐藏——那是接口层 `cards` 的职责，\n   因为客户端需要在 state 里保留真实底牌，才能本地 advance 到 declare-dealer 后自然过渡到可见。"), (object)(clojure.lang.Keyword.intern((string)null, "source-span")), (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "start-line")), (object)1584, (object)(clojure.lang.Keyword.intern((string)null, "start-column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "end-line")), (object)1594, (object)(clojure.lang.Keyword.intern((string)null, "end-column")), (object)12}))), (object)(clojure.lang.Keyword.intern((string)null, "column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "line")), (object)1584, (object)(clojure.lang.Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc")}))));
            return;
        }
    }

    public static class eqw_expr_125
    {
        public static void eval()
        {
        }
    }
}
