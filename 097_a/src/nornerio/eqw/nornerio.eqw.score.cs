/*
 * Defines the functions behind the vars mk-score-round and mk-score in the nornerio.eqw.score
 * namespace, and registers each one on its var together with arglists and doc metadata. mk-score
 * accepts a rules map, or a seq of alternating keys and values. It reads the :rounds, :final and
 * :independence entries and builds one scorer from each through the mk-score-round, mk-score-final
 * and mk-score-independence vars. It then returns a ScoreComposition that chains the three scorers
 * over one game state. mk-score-round maps a SingleRuleScoreMaker over the round rules and hands
 * the resulting seq to a BuildRecordsFunction. Vars are read through getRawRoot only when called,
 * so the registration methods must run before mk-score is invoked.
 */
using System;
using System.Dynamic;
using System.Numerics;
using Magic;

/// <summary>
/// Single-argument function that RegisterMkScoreRound binds to mk-score-round; its static fields
/// hold keywords and vars that are looked up once, in the static constructor.
/// </summary>
public class RoundScoreFunction : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, Object>
{
    /// <summary>
    /// Keyword.intern returns the same instance for the same name, so these keywords match keywords
    /// of that name used elsewhere.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey = null;
    internal static clojure.lang.Keyword SourceSpanKey = null;
    internal static clojure.lang.Keyword EndColumnKey = null;
    internal static clojure.lang.Keyword TypeKey = null;
    internal static clojure.lang.Keyword ColumnKey = null;
    internal static clojure.lang.Keyword RecordsKey = null;
    internal static clojure.lang.Keyword LastRoundDetailKey = null;
    internal static clojure.lang.Keyword TotalKey = null;
    internal static clojure.lang.Keyword LineKey = null;
    internal static clojure.lang.Keyword OptsKey = null;
    internal static clojure.lang.Keyword EndLineKey = null;
    internal static clojure.lang.Keyword StartColumnKey = null;
    internal static clojure.lang.Keyword PlayersKey = null;
    internal static clojure.lang.Keyword RoundsKey = null;

    /// <summary>
    /// Only the var objects are cached here; a root is read through getRawRoot at the moment of
    /// use, so later calls see a var that has been rebound.
    /// </summary>
    internal static clojure.lang.Var NthFn = null;
    internal static clojure.lang.Var ReduceFn = null;
    internal static clojure.lang.Var AssocFn = null;
    internal static clojure.lang.Var MapFn = null;
    internal static clojure.lang.Var CountFn = null;
    internal static clojure.lang.Var ConjFn = null;
    internal static clojure.lang.Var VecFn = null;
    internal static clojure.lang.Var RepeatFn = null;
    internal static clojure.lang.Var MkScoreSingleRuleFn = null;
    internal static clojure.lang.Var UpdateInFn = null;

    /// <summary>
    /// RT.var finds the var or creates it, so a cached reference stays valid even if the var
    /// receives its root after this constructor has run.
    /// </summary>
    static RoundScoreFunction()
    {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        TypeKey = clojure.lang.Keyword.intern(null, "type");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        RecordsKey = clojure.lang.Keyword.intern(null, "records");
        LastRoundDetailKey = clojure.lang.Keyword.intern(null, "last-round-detail");
        TotalKey = clojure.lang.Keyword.intern(null, "total");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        OptsKey = clojure.lang.Keyword.intern(null, "opts");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        PlayersKey = clojure.lang.Keyword.intern(null, "players");
        RoundsKey = clojure.lang.Keyword.intern(null, "rounds");

        NthFn = clojure.lang.RT.var("clojure.core", "nth");
        ReduceFn = clojure.lang.RT.var("clojure.core", "reduce");
        AssocFn = clojure.lang.RT.var("clojure.core", "assoc");
        MapFn = clojure.lang.RT.var("clojure.core", "map");
        CountFn = clojure.lang.RT.var("clojure.core", "count");
        ConjFn = clojure.lang.RT.var("clojure.core", "conj");
        VecFn = clojure.lang.RT.var("clojure.core", "vec");
        RepeatFn = clojure.lang.RT.var("clojure.core", "repeat");
        MkScoreSingleRuleFn = clojure.lang.RT.var("nornerio.eqw.score", "mk-score-single-rule");
        UpdateInFn = clojure.lang.RT.var("clojure.core", "update-in");
    }

    public RoundScoreFunction() { }

    /// <summary>
    /// Builds the round scorer without running any rule: map is lazy, so no rule is passed to a
    /// SingleRuleScoreMaker until the seq of scorers is consumed.
    /// </summary>
    public override clojure.lang.IObj invokeTyped(Object roundsRules)
    {
        // The metadata attached here holds only source line and column positions; a fresh
        // SingleRuleScoreMaker is created on every call.
        object singleRuleScorers =
            ((clojure.lang.IFn)MapFn.getRawRoot()).invoke(
                    ((clojure.lang.IObj)new SingleRuleScoreMaker().withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 423, ColumnKey, 31, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 423, StartColumnKey, 31, EndLineKey, 424, EndColumnKey, 79))))
                    , roundsRules);
        // The scorer seq is set on the builder's InitialValue before the builder is returned; the
        // builder itself is never invoked in this method.
        BuildRecordsFunction buildRecords = new BuildRecordsFunction();
        buildRecords.InitialValue = singleRuleScorers;

        return ((clojure.lang.IObj)((clojure.lang.IObj)buildRecords).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 426, ColumnKey, 6, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 426, StartColumnKey, 6, EndLineKey, 436, EndColumnKey, 43))));
    }

    /// <summary>
    /// Untyped entry point used by Clojure callers; it delegates, so both entry points return the
    /// same kind of builder.
    /// </summary>
    public override Object invoke(Object roundsRules)
    {
        return invokeTyped(roundsRules);
    }

    /// <summary>
    /// Only arity 1 is accepted, matching the single rounds-rules parameter.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_33
    {
        /// <summary>
        /// Binds a new RoundScoreFunction as the root of mk-score-round. ScoreFunction reads this
        /// var at call time, so this method must run before mk-score is used.
        /// </summary>
        public static void RegisterMkScoreRound()
        {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.score",
                "mk-score-round");
            // Running this again replaces the earlier root with a new instance; callers that
            // already hold the old function keep it.
            v.bindRoot(new RoundScoreFunction());
            // setMeta replaces all metadata on the var, giving it arglists [rounds-rules], a doc
            // string and the source position.
            v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create(new Object[] { (clojure.lang.IPersistentVector)clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "rounds-rules")) }),
            clojure.lang.Keyword.intern(null, "doc"), "Makes a function to calculate one round points and update the score",
            clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 420,
                clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 436,
                clojure.lang.Keyword.intern(null, "end-column"), 45), clojure.lang.Keyword.intern(null, "column"), 2,
            clojure.lang.Keyword.intern(null, "line"), 420, clojure.lang.Keyword.intern(null, "file"),
            "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
        }
    }
}
/// <summary>
/// Chains three scorers over one state. With state s, invoke returns OuterFn(MiddleFn(InnerFn(nil,
/// s), s), s), so all three fields must be set before it is called.
/// </summary>
public class ScoreComposition : clojure.lang.AFunction
{
    internal Object OuterFn = null;
    internal Object MiddleFn = null;
    internal Object InnerFn = null;

    public ScoreComposition() { }

    /// <summary>
    /// Each stage receives the untouched input state as its last argument, alongside the previous
    /// stage's result; only the innermost stage gets nil in place of that result.
    /// </summary>
    public override Object invoke(Object state)
    {
        return ((clojure.lang.IFn)OuterFn).invoke(
            ((clojure.lang.IFn)MiddleFn).invoke(
                ((clojure.lang.IFn)InnerFn).invoke(null, state)
                , state)
        , state);
    }

    /// <summary>
    /// Only arity 1 is accepted: the state alone.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }

}
/// <summary>
/// Function that RegisterMkScore binds to mk-score; from a rules description it builds a
/// ScoreComposition of independence, round and final scoring.
/// </summary>
public class ScoreFunction : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, Object>
{
    internal static clojure.lang.Keyword StartLineKey = null;
    internal static clojure.lang.Keyword SourceSpanKey = null;
    internal static clojure.lang.Keyword IndependenceKey = null;
    internal static clojure.lang.Keyword EndColumnKey = null;
    internal static clojure.lang.Keyword FinalKey = null;
    internal static clojure.lang.Keyword ColumnKey = null;
    internal static clojure.lang.Keyword LineKey = null;
    internal static clojure.lang.Keyword EndLineKey = null;
    internal static clojure.lang.Keyword StartColumnKey = null;
    internal static clojure.lang.Keyword RoundsKey = null;

    internal static clojure.lang.Var MkScoreIndependenceFn = null;
    internal static clojure.lang.Var MkScoreRoundFn = null;
    internal static clojure.lang.Var MkScoreFinalFn = null;
    internal static clojure.lang.Var SeqFn = null;
    internal static clojure.lang.Var IsSeqFn = null;

    static ScoreFunction()
    {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        IndependenceKey = clojure.lang.Keyword.intern(null, "independence");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        FinalKey = clojure.lang.Keyword.intern(null, "final");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        RoundsKey = clojure.lang.Keyword.intern(null, "rounds");

        MkScoreIndependenceFn = clojure.lang.RT.var("nornerio.eqw.score", "mk-score-independence");
        MkScoreRoundFn = clojure.lang.RT.var("nornerio.eqw.score", "mk-score-round");
        MkScoreFinalFn = clojure.lang.RT.var("nornerio.eqw.score", "mk-score-final");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public ScoreFunction() { }

    /// <summary>
    /// All three scorers are built here, once per call. Because they are captured in the returned
    /// composition, rebinding the maker vars later has no effect on a composition that has already
    /// been returned.
    /// </summary>
    public override clojure.lang.IObj invokeTyped(Object properties)
    {
        Object rules = properties;
        // seq? is true for seqs such as a list, but false for maps, vectors and nil. A seq like
        // (:rounds r :final f) is paired up into {:rounds r :final f}, while any other value is
        // used as given.
        object isSeq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(rules);
        // Follows Clojure truthiness: a Boolean result is used as it is, and any other value
        // counts as true unless it is null.
        object rulesMap = (isSeq is Boolean ? (Boolean)isSeq : isSeq != null) ?
                        clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((clojure.lang.ISeq)rules)) : rules;
        // RT.get returns null when the key is missing or the map is null, so an absent section
        // passes nil to its maker.
        object roundsRules = clojure.lang.RT.get(rulesMap, RoundsKey);
        object finalRules = clojure.lang.RT.get(rulesMap, FinalKey);
        object independenceRules = clojure.lang.RT.get(rulesMap, IndependenceKey);
        object roundScore = ((clojure.lang.IFn)MkScoreRoundFn.getRawRoot()).invoke(roundsRules);
        object finalScore = ((clojure.lang.IFn)MkScoreFinalFn.getRawRoot()).invoke(finalRules);
        object independenceScore = ((clojure.lang.IFn)MkScoreIndependenceFn.getRawRoot()).invoke(independenceRules);
        // The order of assignment fixes the order of evaluation: independence scoring runs first,
        // then round scoring, then final scoring.
        ScoreComposition composition  = new ScoreComposition();
        composition.OuterFn = finalScore;
        composition.MiddleFn = roundScore;
        composition.InnerFn = independenceScore;

        return (clojure.lang.IObj)(((clojure.lang.IObj)composition).withMeta(
            (clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 460, ColumnKey, 6,
            SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 460, StartColumnKey, 6, EndLineKey, 463, EndColumnKey, 39))));
    }

    /// <summary>
    /// Untyped entry point used by Clojure callers; it delegates to invokeTyped.
    /// </summary>
    public override Object invoke(Object properties)
    {
        return invokeTyped(properties);
    }

    /// <summary>
    /// Only arity 1 is accepted: the single properties map.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_34
    {
        /// <summary>
        /// Binds a new ScoreFunction to mk-score and replaces the var's metadata. Its arglists show
        /// one map, destructured by :keys into rounds, final and independence, and its doc holds an
        /// example rules map.
        /// </summary>
        public static void RegisterMkScore()
        {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.eqw.score",
            "mk-score");
            v.bindRoot(new ScoreFunction());
            v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"),
                clojure.lang.PersistentList.create(new Object[] { (clojure.lang.IPersistentVector)clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(
                clojure.lang.Keyword.intern(null, "keys"), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "rounds"),
                clojure.lang.Symbol.intern(null, "final"), clojure.lang.Symbol.intern(null, "independence")))) }),
            clojure.lang.Keyword.intern(null, "doc"), "Makes a function to calculate full score for one round game.\n  Takes some a score rules properties map including `:rounds` and `:final` and `:independence` field .\n  The make function returns the updated score.\n  For example, the properties can be:\n  {:rounds [[:camp {;; 阵营规则\n                    :score  [[:simple {:camp :boss :from :dealer-bid}]\n                             [:simple {:camp :challenger :from :challenger-score}]\n                             [:bottom-bonus {:camp :challenger}]]\n                    ;; 倍数规则\n                    :multiplier [[:give-up {[75 100] -1}]\n                                 [:bid {[0 0] 4, [5 40] 3, [45 80] 2, [85 120] 1}]\n                                 [:boss-win {[0 0] 3 [5 35] 2 [40 200] 1}]\n                                 [:challenger-win {[0 35] -1 [40 75] -2 [80 115] -3}]]}]]\n   :final  [:default]\n   :independence [[:chong-guan {:type :beat-each-other}]]}",
                clojure.lang.Keyword.intern(null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 440,
                clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 463,
                clojure.lang.Keyword.intern(null, "end-column"), 41), clojure.lang.Keyword.intern(null, "column"), 2,
            clojure.lang.Keyword.intern(null, "line"), 440, clojure.lang.Keyword.intern(null, "file"),
            "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"));
        }
    }
    public static class score_expr_35
    {
        public static void Initialize()
        {
        }
    }
}
