/*
 * Sets up the starting phase of a card game under nornerio.eqw.starting. eqw_expr_5 enters the
 * namespace, loads what it requires and records the load. Each starting_expr class then binds one
 * var and sets its metadata. The deal defaults are a plain map. init-phase, validate-move,
 * advance, end-phase? and possible-moves are function objects whose argument lists all begin with
 * state or spec, which gives the phase one call shape.
 */
using clojure.lang;

namespace nornerio {
    public static class eqw_expr_5 {
        /// <summary>
        /// Enters nornerio.eqw.starting, loads what it requires and records it as loaded.
        /// </summary>
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.eqw.starting"));
            ((IFn)new RequireFn()).invoke();
            // The update runs through runInTransaction, so whatever refs it changes commit
            // together or not at all. in-ns runs first so that the require and this update see
            // nornerio.eqw.starting as the current namespace.
            LockingTransaction.runInTransaction(new StateUpdateFn());
        }
    }
}
namespace nornerio.eqw {
    public static class starting_expr_0 {
        /// <summary>
        /// Binds default-rules, the deal defaults under the state: two decks, four players, eight
        /// bottom cards.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "default-rules");
            // mapUniqueKeys assumes its keys are distinct, so a repeated key added here would not
            // be caught. The counts are boxed longs, like Clojure integer literals.
            v.bindRoot(RT.mapUniqueKeys(Keyword.intern(null, "decks-num"), 2L, Keyword.intern(null, "players-num"), 4L, Keyword.intern(null, "bottom-cards-num"), 8L));
            // setMeta replaces the var's earlier metadata, so every key the var should carry must
            // go into this one map.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "发牌的默认规则"));
        }
    }
    public static class starting_expr_1 {
        /// <summary>
        /// Binds init-phase: the start phase needs nothing beyond the rules.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "init-phase");
            // An identity function returns the spec it receives unchanged.
            v.bindRoot(new IdentityFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "spec"))), Keyword.intern(null, "doc"), "初始化开始阶段"));
        }
    }
    public static class starting_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "validate-move");
            // The validator takes state and then move, the same order advance uses below.
            v.bindRoot(new AdminMoveValidatorFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "有行内行动时校验管理员身份"));
        }
    }
    public static class starting_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "advance");
            v.bindRoot(new StartingStateBuilderFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "发牌，生成玩家手牌和底牌"));
        }
    }
    public static class starting_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "end-phase?");
            // end-phase? takes only state, unlike the others, so it can be asked without a move in
            // hand.
            v.bindRoot(new IsTurnOverFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"))), Keyword.intern(null, "doc"), "已发牌且没有行内行动时阶段结束"));
        }
    }
    public static class starting_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.eqw.starting", "possible-moves");
            // possible-moves takes a pos instead of a move, so moves are asked for one position at
            // a time.
            v.bindRoot(new NextActFilterFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "pos"))), Keyword.intern(null, "doc"), "开始阶段可能的行动"));
        }
    }
}
