/*
 * Creates or replaces the root value of the nornerio.card-game/update-effect var with a new
 * GameUpdateEffect function object. It then gives the var metadata describing its call shape and
 * where it sits in the source file, so code that resolves the var by name can call it.
 */
namespace nornerio
{
    /// <summary>
    /// Binds update-effect to a single shared GameUpdateEffect instance and records its argument
    /// list.
    /// </summary>
    public static class card_game_expr_2
    {
        /// <summary>
        /// Running eval again rebinds the var to a fresh instance. The MultiFn form in
        /// card_game_expr_1 behaves differently, because it leaves an existing root alone.
        /// </summary>
        public static void eval()
        {
            // RT.var finds the namespace and var, creating either one if needed, so this works
            // even when nothing has defined update-effect yet.
            global::clojure.lang.Var f = global::clojure.lang.RT.var("nornerio.card-game", "update-effect");
            // bindRoot overwrites any earlier root, and callers that deref the var afterwards get
            // the new instance.
            f.bindRoot(new global::GameUpdateEffect());
            // The arglists entry documents the four arguments: an options map holding
            // f-game-by-id, then update type, game id and delta data.
            f.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"arglists"), (global::clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[]{((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(((global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys((global::clojure.lang.Keyword.intern("card-game","keys")), ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(((global::clojure.lang.Symbol.intern("f-game-by-id"))))))), ((global::clojure.lang.Symbol.intern("update-type"))), ((global::clojure.lang.Symbol.intern("game-id"))), ((global::clojure.lang.Symbol.intern("delta-data")))))})), global::clojure.lang.Keyword.intern((global::System.String)null,"source-span"),global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(global::System.Object)64,global::clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(global::System.Object)2,global::clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(global::System.Object)78,global::clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(global::System.Object)40),global::clojure.lang.Keyword.intern((global::System.String)null,"column"),(global::System.Object)2,global::clojure.lang.Keyword.intern((global::System.String)null,"line"),(global::System.Object)64,global::clojure.lang.Keyword.intern((global::System.String)null,"file"),@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game.clj"));
        }
    }
}
