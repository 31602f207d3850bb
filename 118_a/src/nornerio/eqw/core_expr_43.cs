/*
 * Binds the main-card? var in nornerio.eqw.core to a MainSuitMatchFn instance. It also records
 * metadata describing two destructured map arguments: one carries main-suit and
 * constant-main-order, the other suit and num.
 */
namespace nornerio.eqw {

    public static class core_expr_43 {
            
        public static void eval() {
            // The var is found or created by namespace and name, so later lookups of main-card?
            // reach this same var object.
            var __V = clojure.lang.RT.var("nornerio.eqw.core", "main-card?");
            __V.bindRoot( new MainSuitMatchFn() );
            // mapUniqueKeys builds the map without duplicate-key checks. The arglists entry only
            // documents the call shape and does not constrain how MainSuitMatchFn is invoked.
            __V.setMeta( ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create( new object[] { (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( (clojure.lang.APersistentMap) ( clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "main-suit"), clojure.lang.Symbol.intern(null, "constant-main-order") ) ) ) ), (clojure.lang.APersistentMap) ( clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "keys"), (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "suit"), clojure.lang.Symbol.intern(null, "num") ) ) ) ) ) ) } ), clojure.lang.Keyword.intern(null, "doc"), "是否为主牌", clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 581, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 585, clojure.lang.Keyword.intern(null, "end-column"), 27 ) ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 581, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" ) ) );
        }

    }

}
