/*
 * Registers nornerio.gd.core/camp-finish?, the per-camp test that have-camp-finish? reaches
 * through CampFinishPredicate. It binds a CampFinishedFn to the var and attaches arglists [players
 * camp], a doc string and source-location metadata.
 */
namespace nornerio.gd
{
    public static class core_expr_8
    {
        /// <summary>
        /// eval must run before CampFinishPredicate is first invoked, because that class reads this
        /// var's root at call time.
        /// </summary>
        public static void eval()
        {
            // Binds the root of nornerio.gd.core/camp-finish? to a CampFinishedFn instance, so
            // every caller that reads the var's raw root, such as CampFinishPredicate, gets this
            // function after eval has run.
            var __cljs__var___cljs__vars__nornerio__gd__core_camp_finish__QMARK__ = clojure.lang.RT.var("nornerio.gd.core","camp-finish?");
            // bindRoot replaces any earlier root, so running eval again installs a fresh instance.
            __cljs__var___cljs__vars__nornerio__gd__core_camp_finish__QMARK__.bindRoot(new CampFinishedFn());
            // The metadata is only descriptive; calls go through the bound root, so editing
            // arglists or doc here does not change behavior.
            __cljs__var___cljs__vars__nornerio__gd__core_camp_finish__QMARK__.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"players"),clojure.lang.Symbol.intern((global::System.String)null,"camp")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"指定的一方是否全出完牌了",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)60,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)63,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)49})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)60,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}
