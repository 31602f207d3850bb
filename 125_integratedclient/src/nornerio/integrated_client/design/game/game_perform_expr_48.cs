/*
 * Registers UpdatePerformOperation as update-perform's method for :game-operation; the cast needs
 * that Var's root to hold a MultiFn.
 */
namespace nornerio.integrated_client.design.game {
    using clojure.lang;
    
    
    public static class game_perform_expr_48 {
        
        public static void eval() {
            ((MultiFn)(RT.var("nornerio.integrated-client.design.game.game-perform", "update-perform").getRawRoot())).addMethod(Keyword.intern(null, "game-operation"), new UpdatePerformOperation());
        }
    }
}
