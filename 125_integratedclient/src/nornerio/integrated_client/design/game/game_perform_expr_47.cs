namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    /// <summary>
    /// Binds sub-game-start-acts: the acts with which a sub-game starts (the game's setup, the deal).
    /// </summary>
    public static class game_perform_expr_47 {
        
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.game-perform", "sub-game-start-acts");
            v.bindRoot(RT.set(new object[] {
                Keyword.intern(null, "setup"),
                Keyword.intern(null, "deal")}));
        }
    }
}
