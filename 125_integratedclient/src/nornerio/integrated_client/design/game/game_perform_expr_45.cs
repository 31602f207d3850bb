/*
 * Binds the root of game-perform/sub-game-ready-timeline to a SubGameReadyTimeline instance and
 * attaches metadata: an arglist of sn, game-id and server-url, a doc string, and the source
 * position. The game-operation handler reaches the function through this Var's root, so eval must
 * run before that handler builds a ready timeline.
 */
namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    public static class game_perform_expr_45 {
        
        public static void eval() {
            Var fnVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sub-game-ready-timeline");
            // bindRoot replaces any earlier root, so running eval again swaps in a fresh instance.
            fnVar.bindRoot(new SubGameReadyTimeline());
            fnVar.setMeta(((IPersistentMap)(RT.mapUniqueKeys(new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(((System.Collections.IList)(new object[] {
                    RT.vector(new object[] {
                        Symbol.intern(null, "sn"),
                        Symbol.intern(null, "game-id"),
                        Symbol.intern(null, "server-url")})}))),
                Keyword.intern(null, "doc"), "子局结束（整局未结束）后向服务器发送 ready，推进下一子局。\n   排在 money-change 之后，确保动画演完再发，避免下一子局抢先到达打断动画。",
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[] {
                    Keyword.intern(null, "start-line"), (object)565,
                    Keyword.intern(null, "start-column"), (object)2,
                    Keyword.intern(null, "end-line"), (object)576,
                    Keyword.intern(null, "end-column"), (object)75}),
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)565,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}))));
        }
    }
}
