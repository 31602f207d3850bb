using clojure.lang;

namespace nornerio.eqw {
    /// <summary>
    /// Binds datafy, which keeps the object and its class as metadata when datafy changes it.
    /// </summary>
    public static class utils_expr_0 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "datafy");
            v.bindRoot(new ObjectDatafier());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "x"))})}));
        }
    }
    /// <summary>
    /// Binds combinations, the lazy k-combinations of a collection in input order.
    /// </summary>
    public static class utils_expr_1 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "combinations");
            v.bindRoot(new SpanCombinationSeqBuilder());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "n"), clojure.lang.Symbol.intern(null, "coll"))})}));
        }
    }
    /// <summary>
    /// Binds cards-type->combi, the combination map of a cards-type result and its cards.
    /// </summary>
    public static class utils_expr_3 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "cards-type->combi");
            v.bindRoot(new CombiSpecChecker());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards-type"), clojure.lang.Symbol.intern(null, "cards"))})}));
        }
    }
    /// <summary>
    /// Binds throw-move, the :match spec that picks 1 up to all cards of a pool.
    /// </summary>
    public static class utils_expr_5 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "throw-move");
            v.bindRoot(new PoolSpecBuilder());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards"))})}));
        }
    }
    /// <summary>
    /// Binds follow-move, the :match spec of the cards that must be played plus free picks from a pool.
    /// </summary>
    public static class utils_expr_6 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "follow-move");
            v.bindRoot(new CardsSpecBuilder());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "none-cards"), clojure.lang.Symbol.intern(null, "times-for-none"))})}));
        }
    }
    /// <summary>
    /// Binds ->match-move, which turns a move with :possible into its :match form.
    /// </summary>
    public static class utils_expr_7 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "->match-move");
            v.bindRoot(new MoveResolver());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "keys"), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "possible")), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "move")}))})}));
        }
    }
    /// <summary>
    /// Binds sub-map?, true when every entry of the first map is in the second.
    /// </summary>
    public static class utils_expr_9 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "sub-map?");
            v.bindRoot(new MapSubsetPredicate());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "m1"), clojure.lang.Symbol.intern(null, "m2"))})}));
        }
    }
    /// <summary>
    /// Binds find-multiplier, the value of the first [low high] range that holds a number.
    /// </summary>
    public static class utils_expr_11 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.utils", "find-multiplier");
            v.bindRoot(new SpanMatchFinder());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "multipliers"), clojure.lang.Symbol.intern(null, "n"))})}));
        }
    }
}
