/*
 * Installs nornerio.eqw/hide-others-hand-cards. eqw_expr_120.eval interns the var, binds its root,
 * and then gives it metadata: one arglist [state pos], a doc string and a source location.
 * eqw_expr_121.eval does nothing. The binding must happen before anything invokes the var, since
 * an unbound var throws when called.
 */
namespace nornerio
{
    /// <summary>
    /// Registers the var nornerio.eqw/hide-others-hand-cards and binds its root to a SetPlayerCards
    /// instance; callers resolve the function through the var, so rebinding here replaces it for
    /// every caller.
    /// </summary>
    public static class eqw_expr_120
    {
        public static void eval()
        {
            // RT.var creates the namespace and the var if either is missing, so this succeeds even
            // when nothing has defined the name yet.
            var fnVar = clojure.lang.RT.var("nornerio.eqw", "hide-others-hand-cards");
            fnVar.bindRoot(new SetPlayerCards());
            // setMeta swaps in this map as the var's entire metadata; the arglists entry documents
            // the two parameters but does not enforce them.
            fnVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "arglists")), (object)(clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(clojure.lang.RT.vector((object)(clojure.lang.Symbol.intern((string)null, "state")), (object)(clojure.lang.Symbol.intern((string)null, "pos"))))})), (object)(clojure.lang.Keyword.intern((string)null, "doc")), (object)("将其他位置玩家的手牌隐藏，只保留自己位置可见"), (object)(clojure.lang.Keyword.intern((string)null, "source-span")), (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "start-line")), (object)1533, (object)(clojure.lang.Keyword.intern((string)null, "start-column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "end-line")), (object)1543, (object)(clojure.lang.Keyword.intern((string)null, "end-column")), (object)36}))), (object)(clojure.lang.Keyword.intern((string)null, "column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "line")), (object)1533, (object)(clojure.lang.Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc")}))));
            return;
        }
    }

    /// <summary>
    /// Empty step: calling its eval changes nothing.
    /// </summary>
    public static class eqw_expr_121
    {
        public static void eval()
        {
        }
    }
}
