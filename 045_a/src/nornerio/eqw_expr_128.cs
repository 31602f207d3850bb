/*
 * Binds the var hide-take-bottom-move in nornerio.eqw to a new HideTakeBottomMoveFn, then attaches
 * metadata that gives its single arglist of state, pos and move, its doc text and its source
 * location. A second class offers an eval that does nothing.
 */
namespace nornerio
{
    /// <summary>
    /// Binds hide-take-bottom-move to HideTakeBottomMoveFn, which masks the cards of a :take-bottom
    /// move.
    /// </summary>
    public static class eqw_expr_128
    {
        public static void eval()
        {
            // RT.var interns the var in the nornerio.eqw namespace and creates it if absent, so
            // each run of eval reuses the same var object.
            var fnVar = clojure.lang.RT.var("nornerio.eqw", "hide-take-bottom-move");
            // Binding the root makes the function visible to every caller that resolves the var by
            // name, and running eval again swaps in a fresh instance.
            fnVar.bindRoot(new HideTakeBottomMoveFn());
            // The doc states that SDH/EDH hide the picked-up bottom from players who are not the
            // boss, while EQW/PRISAVIO show it to everyone at that moment.
            fnVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "arglists")), (object)(clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(clojure.lang.RT.vector((object)(clojure.lang.Symbol.intern((string)null, "state")), (object)(clojure.lang.Symbol.intern((string)null, "pos")), (object)(clojure.lang.Symbol.intern((string)null, "move"))))})), (object)(clojure.lang.Keyword.intern((string)null, "doc")), (object)("将拿底牌动作中的牌隐藏为未知牌（当 state 中 hide-bottom-cards? 为 true 且查看者不是庄家时）。\n   SDH/EDH 庄家拿起的底牌只对庄家可见；EQW/PRISAVIO take-bottom 瞬间对所有人公开，因此不隐藏。"), (object)(clojure.lang.Keyword.intern((string)null, "source-span")), (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "start-line")), (object)1659, (object)(clojure.lang.Keyword.intern((string)null, "start-column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "end-line")), (object)1667, (object)(clojure.lang.Keyword.intern((string)null, "end-column")), (object)54}))), (object)(clojure.lang.Keyword.intern((string)null, "column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "line")), (object)1659, (object)(clojure.lang.Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc")}))));
            return;
        }
    }

    public static class eqw_expr_129
    {
        /// <summary>
        /// This method has no body, so calling it changes no state, and its order relative to the
        /// other eval methods does not matter.
        /// </summary>
        public static void eval()
        {
        }
    }
}
