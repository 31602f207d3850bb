/*
 * Binds game-perform/player-status->effect to a PlayerStatusEffect instance and records metadata
 * describing its arguments and source position. Both the countdown handler and the game-operation
 * handler call this Var's root at run time, so binding must happen before either handler is
 * invoked.
 */
namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    public static class game_perform_expr_46 {
        
        public static void eval() {
            Var fnVar = RT.var("nornerio.integrated-client.design.game.game-perform", "player-status->effect");
            fnVar.bindRoot(new PlayerStatusEffect());
            // The arglist lists three parameters: a map destructured for :card-game/f-game-by-id,
            // a map destructured for :game-id, and an unused _perform. This metadata only
            // describes the function; the Var does not check calls against it.
            fnVar.setMeta(((IPersistentMap)(RT.mapUniqueKeys(new object[] {
                Keyword.intern(null, "arglists"),
                PersistentList.create(((System.Collections.IList)(new object[] {
                    RT.vector(new object[] {
                        RT.mapUniqueKeys(new object[] {
                            Keyword.intern("card-game", "keys"),
                            RT.vector(new object[] {
                                Symbol.intern(null, "f-game-by-id")})}),
                        RT.mapUniqueKeys(new object[] {
                            Keyword.intern(null, "keys"),
                            RT.vector(new object[] {
                                Symbol.intern(null, "game-id")})}),
                        Symbol.intern(null, "_perform")})}))),
                Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[] {
                    Keyword.intern(null, "start-line"), (object)578,
                    Keyword.intern(null, "start-column"), (object)2,
                    Keyword.intern(null, "end-line"), (object)585,
                    Keyword.intern(null, "end-column"), (object)65}),
                Keyword.intern(null, "column"), (object)2,
                Keyword.intern(null, "line"), (object)578,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj"}))));
        }
    }
}
