/*
 * Binds the vars of nornerio.eqw.trump, the card-game phase in which the bottom cards are taken
 * and the trump suit is set. Each var is paired with its function object and given arglists and a
 * Chinese doc string. Every eval stands alone: RT.var creates the namespace and var if needed,
 * bindRoot replaces any earlier root, and setMeta replaces the whole metadata map. Most vars take
 * [state move]. init-phase and end-phase? take only the state, order-by-strength takes a
 * collection of moves, and possible-moves takes a seat position.
 */
using clojure.lang;

namespace nornerio.eqw
{
    public static class trump_expr_0
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "cards-mismatch?");
            v.bindRoot(new CardsMismatchFn());
            // RT.list wraps the single arity vector, so :arglists is ([state move]), the
            // list-of-vectors shape Clojure tooling reads.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "检查拿底的牌是否与底牌不一致"));
        }
    }
    public static class trump_expr_1
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "suit-invalid?");
            v.bindRoot(new SuitInvalidFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "检查定主的花色是否不在 :valid-suits 中"));
        }
    }
    public static class trump_expr_2
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "already-trump?");
            // The three predicates ending in ? share the [state move] shape, so each can be
            // applied to the same pair that validate-move receives.
            v.bindRoot(new AlreadyTrumpFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "检查是否已经定过主"));
        }
    }
    public static class trump_expr_4
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "take-bottom-cards");
            v.bindRoot(new UnionPlayerCardsFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "将底牌加入庄家手牌"));
        }
    }
    public static class trump_expr_6
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "init-phase");
            // There is no move argument: the phase is set up from the state alone.
            v.bindRoot(new TakeBottomRaiseFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"))), Keyword.intern(null, "doc"), "初始化定主阶段：庄家先拿底，:timing 为 :from-trump 时打开加注窗口"));
        }
    }
    public static class trump_expr_8
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "end-phase?");
            // This also takes the state only, so the end of the phase can be tested without a
            // pending move.
            v.bindRoot(new IsMainSuitSetFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"))), Keyword.intern(null, "doc"), "已定主时阶段结束"));
        }
    }
    public static class trump_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "validate-take-bottom");
            v.bindRoot(new ValidatorFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "校验拿底行动：庄家拿底且牌与底牌一致"));
        }
    }
    public static class trump_expr_11
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "validate-move");
            // validate-move and validate-take-bottom take the same [state move] pair as the two
            // advance vars below.
            v.bindRoot(new ValidateTakeBottomFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "检查行动 `move` 在 `state` 下是否有效"));
        }
    }
    public static class trump_expr_12
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "advance-take-bottom");
            v.bindRoot(new DealBottomFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "拿底：底牌加入庄家手牌，原底牌记入 :dealt-bottom-cards"));
        }
    }
    public static class trump_expr_13
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "advance");
            v.bindRoot(new AdvanceTakeBottomFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "move"))), Keyword.intern(null, "doc"), "拿底或定主推进游戏状态"));
        }
    }
    public static class trump_expr_16
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "order-by-strength");
            // Takes the whole collection of candidate moves together with the state, not a single
            // move.
            v.bindRoot(new SortByFrequencyFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "moves"))), Keyword.intern(null, "doc"), "按庄家手中该花色的张数由多到少排序定主行动"));
        }
    }
    public static class trump_expr_18
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.trump", "possible-moves");
            // Takes the seat position pos rather than a move, because moves are what it returns.
            v.bindRoot(new ExpressionMetaFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "pos"))), Keyword.intern(null, "doc"), "返回拿底或定主的所有可能行动"));
        }
    }
}
