/*
 * Binds game-perform/countdown-timeline to a CountdownTimeline instance and attaches metadata: one
 * map argument destructured for :sn and kept whole as countdown, plus the source position.
 * CountdownPerformHandler reads this root on every call, so eval must run before any countdown
 * event is handled.
 */
namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    public static class game_perform_expr_49 {
        
        public static void eval() {
            Var fnVar = RT.var("nornerio.integrated-client.design.game.game-perform", "countdown-timeline");
            // The arglist's :as countdown matches how CountdownTimeline passes the whole map into
            // both of its hyperlinks, not only sn, so keys besides :sn reach the database and the
            // view.
            fnVar.bindRoot(new CountdownTimeline());
            fnVar.setMeta(((IPersistentMap)(RT.mapUniqueKeys(new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(((System.Collections.IList)(new object[] {
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[] {
                                Symbol.intern(null, "sn")}),
                            Keyword.intern(null, "as"),
                            Symbol.intern(null, "countdown")})})}))),
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[] {
                    Keyword.intern(null, "start-line"), (object)630,
                    Keyword.intern(null, "start-column"), (object)2,
                    Keyword.intern(null, "end-line"), (object)640,
                    Keyword.intern(null, "end-column"), (object)64}),
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)630,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}))));
        }
    }
}
