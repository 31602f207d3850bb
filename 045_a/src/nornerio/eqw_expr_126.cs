/*
 * Binds a HideBuryMoveFn to the var nornerio.eqw/hide-bury-move and gives the var metadata. The
 * metadata holds the arglist [state pos move] and a docstring saying bury-move cards become
 * unknown for non-boss viewers. A further eval step has no statements.
 */
namespace nornerio
{
    public static class eqw_expr_126
    {
        public static void eval()
        {
            var fnVar = clojure.lang.RT.var("nornerio.eqw", "hide-bury-move");
            // One instance serves every caller; its fields are all static, so the instance carries
            // no state of its own.
            fnVar.bindRoot(new HideBuryMoveFn());
            // Like hide-bottom-cards, this var gets no :private key, and its three-symbol arglist
            // agrees with HasArity(3).
            fnVar.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "arglists")), (object)(clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(clojure.lang.RT.vector((object)(clojure.lang.Symbol.intern((string)null, "state")), (object)(clojure.lang.Symbol.intern((string)null, "pos")), (object)(clojure.lang.Symbol.intern((string)null, "move"))))})), (object)(clojure.lang.Keyword.intern((string)null, "doc")), (object)("将扣底动作中的牌隐藏为未知牌（非庄家视角时）"), (object)(clojure.lang.Keyword.intern((string)null, "source-span")), (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[]{(object)(clojure.lang.Keyword.intern((string)null, "start-line")), (object)1627, (object)(clojure.lang.Keyword.intern((string)null, "start-column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "end-line")), (object)1634, (object)(clojure.lang.Keyword.intern((string)null, "end-column")), (object)54}))), (object)(clojure.lang.Keyword.intern((string)null, "column")), (object)2, (object)(clojure.lang.Keyword.intern((string)null, "line")), (object)1627, (object)(clojure.lang.Keyword.intern((string)null, "file")), (object)("/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc")}))));
            return;
        }
    }

    public static class eqw_expr_127
    {
        public static void eval()
        {
        }
    }
}
