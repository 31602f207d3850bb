/*
 * Binds the rule data of nornerio.gd.rulesets: the set of acts this version handles, the default
 * rules map, a partial map of base-score rules, and extend-rules. Each rulesets_expr_N is one
 * top-level form, and RulesetsLoader runs them after the namespace form. Rules.Def binds every
 * data var the same way, with a doc string and the source file name.
 */
using clojure.lang;

namespace nornerio.gd
{
    static class Rules
    {
        /// <summary>
        /// Keywords are interned, so every call with the same name gives the identical instance
        /// that is used as a key or set member elsewhere.
        /// </summary>
        internal static Keyword K(string name) { return Keyword.intern((string)null, name); }
        /// <summary>
        /// setMeta replaces the var's metadata whole, so these vars carry exactly :doc and :file. A
        /// later Def of the same name rebinds the root and overwrites both.
        /// </summary>
        internal static void Def(string name, object value, string doc)
        {
            Var v = RT.var("nornerio.gd.rulesets", name);
            v.bindRoot(value);
            v.setMeta(RT.mapUniqueKeys(K("doc"), doc, K("file"), "nornerio/gd/rulesets.cljc"));
        }
    }

    public static class rulesets_expr_0
    {
        public static void eval()
        {
            Rules.Def("allow-acts", RT.set(Rules.K("flop"), Rules.K("declare-level"), Rules.K("deal"), Rules.K("pay-tribute"), Rules.K("declare-pay-tribute"),
                Rules.K("refuse-tribute"), Rules.K("repay-tribute"), Rules.K("declare-repay-tribute"), Rules.K("play"), Rules.K("declare-add-base-score"),
                Rules.K("declare-take-over"), Rules.K("hint-cards-count"), Rules.K("hint-finish-order"), Rules.K("look-partner-cards"),
                Rules.K("show-hand-cards"), Rules.K("declare-end")),
                "本版本支持的动作，不在其中的动作按新版本的move推进");
        }
    }

    public static class rulesets_expr_1
    {
        public static void eval()
        {
            // One keyword per combination type. They are shared by :legal-combi-types and the
            // robot priorities, so both name the same values.
            Keyword pass = Rules.K("pass"), single = Rules.K("single"), pair = Rules.K("pair"), triple = Rules.K("triple"), fullHouse = Rules.K("full-house"),
                straight = Rules.K("straight"), connectedPairs = Rules.K("connected-pairs"), connectedTriples = Rules.K("connected-triples"),
                bomb = Rules.K("bomb"), straightFlush = Rules.K("straight-flush"), kingBomb = Rules.K("king-bomb");
            // Seat positions are longs starting at 0: :camps pairs 0 with 2 and 1 with 3, and
            // :admin-pos and :start-pos are both seat 0. :level-card-num holds the keyword :2, not
            // a number, so lookups must compare against that keyword.
            Rules.Def("default-rules", RT.map(
                Rules.K("player-count"), 4L,
                Rules.K("camps"), RT.set(RT.set(0L, 2L), RT.set(1L, 3L)),
                Rules.K("admin-pos"), 0L,
                Rules.K("start-pos"), 0L,
                Rules.K("level-card-num"), Rules.K("2"),
                Rules.K("legal-combi-types"), RT.set(pass, single, pair, triple, fullHouse, straight, connectedPairs, connectedTriples, bomb, straightFlush, kingBomb),
                Rules.K("flop-card-decide-level?"), false,
                Rules.K("flop?"), false,
                Rules.K("rand-flop-card?"), false,
                Rules.K("use-base-score?"), false,
                Rules.K("init-base-score"), 1L,
                Rules.K("hint-cards-count"), 10L,
                Rules.K("auto-pass-when-lack?"), true,
                Rules.K("auto-play-leader-last-card?"), true,
                Rules.K("auto-play-last-move?"), true,
                Rules.K("score-strategy"), RT.map(Rules.K("rounds"), RT.vector(RT.vector(Rules.K("camp-finish-order"), RT.map(1L, 3L, 2L, 2L, 3L, 1L, 4L, 1L))),
                    Rules.K("final"), RT.vector(Rules.K("rounds-total"))),
                Rules.K("robot-strategy"), RT.map(
                    Rules.K("not-split"), RT.vector(pair, triple, bomb, kingBomb),
                    Rules.K("not-include"), RT.vector(Rules.K("full-house-with-king-pair")),
                    Rules.K("ignore"), RT.set(Rules.K("universal-card")),
                    Rules.K("leader"), RT.map(Rules.K("combis-priority"), RT.vector(connectedTriples, connectedPairs, straight, fullHouse, triple, pair, single)),
                    Rules.K("follower"), RT.map(Rules.K("follow-priority"), Rules.K("pass-first")))),
                "默认规则：四人两副牌，两两对家为一方，从2打起，不翻牌定级，不加底分");
        }
    }

    public static class rulesets_expr_2
    {
        public static void eval()
        {
            // Holds only base-score keys, with no :player-count or other rules. Passed to
            // extend-rules, it is laid over default-rules and turns :use-base-score? to true while
            // every other default stays.
            Rules.Def("zd-default-rules", RT.map(
                Rules.K("use-base-score?"), true,
                Rules.K("init-base-score"), 1L,
                Rules.K("straight-flush-base-score"), 1L,
                Rules.K("king-bomb-base-score"), 2L,
                Rules.K("rocket-base-score"), RT.map(6L, 1L, 7L, 1L, 8L, 2L)),
                "炸弹加底分的规则：打出同花顺、天王炸、六张及以上的炸弹时加底分");
        }
    }

    public static class rulesets_expr_3
    {
        public static void eval()
        {
            // Unlike Def, this metadata also carries :arglists, because the value is a function.
            Var v = RT.var("nornerio.gd.rulesets", "extend-rules");
            v.bindRoot(new ExtendRulesFn());
            v.setMeta(RT.mapUniqueKeys(Rules.K("arglists"), RT.list(RT.vector(Symbol.intern(null, "custom-rules"))), Rules.K("doc"), "自定义规则与默认规则合并", Rules.K("file"), "nornerio/gd/rulesets.cljc"));
        }
    }
}
