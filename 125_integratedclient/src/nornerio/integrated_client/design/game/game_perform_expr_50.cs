/*
 * Registers CountdownPerformHandler as update-perform's method for :countdown; a later addMethod
 * for that value replaces it.
 */
namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    public static class game_perform_expr_50 {
        
        public static void eval() {
            ((MultiFn)(RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot())).addMethod(Keyword.intern(null, "countdown"), new CountdownPerformHandler());
        }
    }
}
