/*
 * Builds the scoring vars of norsavel.big-two.score: two multimethods dispatched on a rule, and
 * four maker fns whose invokeTyped methods return objects holding the parts of a scoring fn.
 * mk-score splits a score strategy into its :rounds and :final entries. It passes them to
 * mk-score-round and mk-score-final, read through their vars, so those vars must be bound before
 * mk-score is used. big_two_expr_3 enters the namespace, and ScoreDefs binds each var with its
 * metadata.
 */
using clojure.lang;

public partial class ScoreSingleRuleTyped {
    /// <summary>mk-score-round: a fn of (score histories) opening a round and applying each [type opts] rule.</summary>
    public IObj invokeTyped(object rules) {
        InitialScoreState round = new InitialScoreState();
        // The rules are processed here, when mk-score-round is called, and the result is kept in
        // Initial. Every call of the returned round fn therefore sees the same value.
        round.Initial = ((IFn) VecVar.getRawRoot()).invoke(((IFn) MapVar.getRawRoot()).invoke(new SingleRuleScoreSetup(), rules));
        return round;
    }
}

public partial class FinalRulePointsTyped {
    /// <summary>mk-score-final: a fn of (score histories) assoc'ing the :final points of the [type opts] rule.</summary>
    public IObj invokeTyped(object rule) {
        FinalScoreAssoc final = new FinalScoreAssoc();
        // The [type opts] rule is split here once, position 0 into type and position 1 into opts,
        // so the returned object carries both directly.
        final.type = ((IFn) NthVar.getRawRoot()).invoke(rule, 0L, null);
        final.opts = ((IFn) NthVar.getRawRoot()).invoke(rule, 1L, null);
        return final;
    }
}

public partial class RoundScoreTyped {
    /// <summary>
    /// mk-score: a fn of (score histories game-over?) giving, once the game is over, the score of
    /// the `:rounds` rules settled by the `:final` rule.
    /// </summary>
    public IObj invokeTyped(object strategy) {
        object isSeq = ((IFn) IsSeqVar.getRawRoot()).invoke(strategy);
        // A strategy given as a seq of keys and values, such as (:rounds r :final f), is first
        // turned into a hash map; a map is used as it is. Either way, a missing :rounds or :final
        // key yields null for that part.
        object opts = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke(strategy)) : strategy;
        ConditionalNestedApply score = new ConditionalNestedApply();
        // Both makers are read from their vars' roots at this call. A later redefinition of
        // mk-score-round or mk-score-final therefore only affects score fns made after it.
        score.InnerFn = ((IFn) MkScoreRoundVar.getRawRoot()).invoke(RT.get(opts, RoundsKeyword));
        score.OuterFn = ((IFn) MkScoreFinalVar.getRawRoot()).invoke(RT.get(opts, FinalKeyword));
        return score;
    }
}

public partial class TypedRoundSumAggregator {
    /// <summary>mk-score-single-rule: a fn of (score histories) adding the points of `rule` to each player.</summary>
    public IObj invokeTyped(object rule) {
        AccumulatedRulePoints points = new AccumulatedRulePoints();
        points.rule = rule;
        // The type is looked up once by calling TypeKeyword on rule, and it is kept beside the
        // rule itself.
        points.type = ((IFn) TypeKeyword).invoke(rule);
        return points;
    }
}

namespace norsavel
{
    public static class big_two_expr_3
    {
        public static void eval()
        {
            Symbol nsName = Symbol.intern(null, "norsavel.big-two.score");
            ((IFn) RT.var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            ((IFn) new CoreReferFn()).invoke();
            // The transaction step runs for any namespace other than clojure.core. StmOperations
            // is passed to LockingTransaction.runInTransaction, which runs it under the STM and
            // may retry it on conflict.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new StmOperations());
            }
        }
    }
}

namespace norsavel.big_two
{
    internal static class ScoreDefs
    {
        internal static void Multi(string name, IFn dispatch, params string[] args)
        {
            Var v = RT.var("norsavel.big-two.score", name);
            // If the var already holds a MultiFn, it is left as is, metadata included, so methods
            // already added to it survive a second evaluation.
            if (v.hasRoot() && v.getRawRoot() is MultiFn) return;
            // New multimethods use :default as the fallback dispatch value and the global
            // hierarchy var for isa? matching.
            v.bindRoot(new MultiFn(name, dispatch, Keyword.intern(null, "default"), (IRef) RT.var("clojure.core", "global-hierarchy")));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { Args(args) })));
        }

        internal static object Args(params string[] args)
        {
            object[] syms = new object[args.Length];
            for (int i = 0; i < args.Length; i++) syms[i] = Symbol.intern(null, args[i]);
            return RT.vector(syms);
        }

        internal static void Def(string name, object fn, string doc, params string[] args)
        {
            Var v = RT.var("norsavel.big-two.score", name);
            // Unlike Multi, Def always rebinds the root, replacing any earlier fn.
            v.bindRoot(fn);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { Args(args) }), Keyword.intern(null, "doc"), doc));
        }
    }

    public static class score_expr_0
    {
        /// <summary>
        /// Dispatches through RuleTypeSelector over (rule score histories pos), which has the extra
        /// pos argument compared with final-rule-points.
        /// </summary>
        public static void eval() { ScoreDefs.Multi("single-rule-points", new RuleTypeSelector(), "rule", "score", "histories", "pos"); }
    }

    public static class score_expr_4
    {
        public static void eval() { ScoreDefs.Multi("final-rule-points", new RuleTypeDispatch(), "rule", "score", "histories"); }
    }

    public static class score_expr_8
    {
        public static void eval() { ScoreDefs.Def("mk-score-single-rule", new TypedRoundSumAggregator(), "Makes a fn of (score histories) adding the points of the single `rule` to the round.", "rule"); }
    }

    public static class score_expr_9
    {
        public static void eval() { ScoreDefs.Def("mk-score-round", new ScoreSingleRuleTyped(), "Makes a fn of (score histories) scoring one round by the `rules`, a seq of [type opts].", "rules"); }
    }

    public static class score_expr_10
    {
        public static void eval() { ScoreDefs.Def("mk-score-final", new FinalRulePointsTyped(), "Makes a fn of (score histories) settling the rounds by the final [type opts] rule.", "rule"); }
    }

    public static class score_expr_11
    {
        public static void eval() { ScoreDefs.Def("mk-score", new RoundScoreTyped(), "Makes a fn of (score histories game-over?) returning the full score of a finished game from the score strategy {:rounds [[type opts] ...] :final [type opts]}.", "score-strategy"); }
    }
}
