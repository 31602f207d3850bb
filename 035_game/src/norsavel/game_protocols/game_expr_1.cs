namespace norsavel.game_protocols {
    /// <summary>
    /// (defmulti setup-game :game-type): builds a game from its properties map, by the map's
    /// :game-type. Each game's api namespace adds its method; :default falls to the global hierarchy.
    /// </summary>
    public static class game_expr_1 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game");
            bool hasRoot = v.hasRoot();
            // A var that already holds a MultiFn keeps it, so a reload does not drop the methods
            // other namespaces have added.
            if (!(hasRoot ? ((clojure.lang.IDeref)v).deref() is clojure.lang.MultiFn : hasRoot)) {
                v.bindRoot(new clojure.lang.MultiFn("setup-game", (clojure.lang.IFn)new GameTypeKeyAccessor(), clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.var("clojure.core", "global-hierarchy")));
            }
        }
    }
}
