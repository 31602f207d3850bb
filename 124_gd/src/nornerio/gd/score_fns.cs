/*
 * Defines the score-function factories of the nornerio.gd.score namespace and binds each to a var
 * with doc and arglist metadata. mk-score turns its strategy into a map, passes :rounds to
 * mk-score-round and :final to mk-score-final, and stores both results in one ConditionalApplier.
 * Each factory only captures its input in a new object. The only work done at construction time is
 * building the per-rule list. Factories reach one another through var roots read at call time, so
 * the eval steps that bind those vars must run before mk-score is first called.
 */
using System;
using clojure.lang;

// The bodies of the score makers: mk-score-single-rule, mk-score-round, mk-score-final and mk-score.

/// <summary>mk-score-single-rule: the score function of one rule {:type :opts}.</summary>
public partial class ScoreDetailMapper
{
    /// <summary>
    /// Stores both the whole rule and its :type on the new reducer. A rule without :type, or a null
    /// rule, leaves type null.
    /// </summary>
    public IObj invokeTyped(object rule)
    {
        DetailedRoundReducer reducer = new DetailedRoundReducer();
        reducer.rule = rule;
        reducer.type = RT.get(rule, TypeKeyword);
        return reducer;
    }
}

/// <summary>mk-score-round: one function scoring a round by every rule of rounds-rules ([type opts] pairs).</summary>
public partial class SingleRuleScoresMapper
{
    public IObj invokeTyped(object roundsRules)
    {
        ZeroedRecordsBuilder builder = new ZeroedRecordsBuilder();
        // vec forces the lazy map right away. The factory therefore runs once per rule here, in
        // rule order, and not again on each scoring call. An empty or null rounds-rules gives an
        // empty vector.
        builder.RuleFns = ((IFn)VecVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(new SingleRuleScoreFactory(), roundsRules));
        return builder;
    }
}

/// <summary>mk-score-final: the final rule [type opts] put under :final.</summary>
public partial class FinalRuleScoreMapper
{
    public IObj invokeTyped(object finalRule)
    {
        FinalRuleAssigner assigner = new FinalRuleAssigner();
        // nth is given a null default, so a null or one-element finalRule gives null for the
        // missing parts instead of throwing.
        assigner.type = ((IFn)NthVar.getRawRoot()).invoke(finalRule, 0L, null);
        assigner.opts = ((IFn)NthVar.getRawRoot()).invoke(finalRule, 1L, null);
        return assigner;
    }
}

/// <summary>mk-score: (fn [score summary end?]) scoring the round and the final when the game has ended.</summary>
public partial class RoundsScoreBuilder
{
    public IObj invokeTyped(object strategy)
    {
        // A key/value seq is turned into a hash map first, as map destructuring does, and a map
        // passes through unchanged. A missing :rounds or :final hands null to its factory.
        object s = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(strategy)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(strategy)) : strategy;
        ConditionalApplier applier = new ConditionalApplier();
        applier.Selector = ((IFn)MkScoreRoundVar.getRawRoot()).invoke(RT.get(s, RoundsKeyword));
        applier.Continuation = ((IFn)MkScoreFinalVar.getRawRoot()).invoke(RT.get(s, FinalKeyword));
        return applier;
    }
}

namespace nornerio
{
    public static class gd_expr_2
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.gd.score"));
            new NamespaceReferrer().invoke();
            LockingTransaction.runInTransaction(new RefUpdateFunction());
        }
    }
}

namespace nornerio.gd
{
    static class ScoreMeta
    {
        internal static IPersistentMap Meta(string doc, params object[] arglists)
        {
            return (IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(arglists), Keyword.intern(null, "doc"), doc, Keyword.intern(null, "file"), "nornerio/gd/score.cljc");
        }
        internal static IPersistentVector Args(params string[] names)
        {
            object[] syms = new object[names.Length];
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            return RT.vector(syms);
        }
        internal static void DefMulti(string name, IFn dispatch)
        {
            Var v = RT.var("nornerio.gd.score", name);
            // The var is bound only when it does not already hold a MultiFn, so evaluating this
            // again keeps the methods already added to it.
            if (!(v.hasRoot() && v.getRawRoot() is MultiFn))
                v.bindRoot(new MultiFn(name, dispatch, Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
        }
        internal static void Def(string name, object fn, IPersistentMap meta)
        {
            Var v = RT.var("nornerio.gd.score", name);
            // The root is bound before the metadata is set. setMeta replaces any earlier metadata
            // of the var as a whole.
            v.bindRoot(fn);
            v.setMeta(meta);
        }
    }

    public static class score_expr_0
    {
        public static void eval() { ScoreMeta.DefMulti("single-rule-points", new RuleTypeAccessor()); }
    }

    public static class score_expr_2
    {
        public static void eval() { ScoreMeta.DefMulti("final-rule-points", new RuleKindSelector()); }
    }

    public static class score_expr_4
    {
        public static void eval()
        {
            ScoreMeta.Def("mk-score-single-rule", new ScoreDetailMapper(), ScoreMeta.Meta("构造一条计分规则的计分函数", ScoreMeta.Args("rule")));
        }
    }

    public static class score_expr_5
    {
        public static void eval()
        {
            ScoreMeta.Def("mk-score-round", new SingleRuleScoresMapper(), ScoreMeta.Meta("构造一局的计分函数", ScoreMeta.Args("rounds-rules")));
        }
    }

    public static class score_expr_6
    {
        public static void eval()
        {
            // The arglists hold a vector inside a vector: one argument destructured as [type
            // opts].
            ScoreMeta.Def("mk-score-final", new FinalRuleScoreMapper(), ScoreMeta.Meta("构造最终计分函数", RT.vector(ScoreMeta.Args("type", "opts"))));
        }
    }

    public static class score_expr_7
    {
        public static void eval()
        {
            ScoreMeta.Def("mk-score", new RoundsScoreBuilder(), ScoreMeta.Meta("构造计分函数，计分规则包括每局规则 :rounds 和最终规则 :final",
                RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), ScoreMeta.Args("rounds", "final")))));
        }
    }
}
