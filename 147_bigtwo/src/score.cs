/*
 * Builds and updates a card game's score maps through Clojure function objects. Each class is an
 * IFn that resolves its clojure.core and norsavel.big-two.score vars once, in its static
 * constructor, and reads their current root value on every call. InitialScoreState opens a round:
 * it takes the given score or a fresh one, appends a zero record per player, resets the last-round
 * detail, and then passes the score through each rule fn in order, using reduce with
 * ContextApplier. SingleRuleScoreSetup and FinalScoreAssoc pack a rule's type and opts into a
 * {:type :opts} map for mk-score-single-rule or final-rule-points. The small helper classes keep
 * captured values in instance fields, and those fields must be set before invoke is called.
 */
using System.Numerics;
using clojure.lang;

using static clojure.lang.Util;
using PersistentVector = clojure.lang.PersistentVector;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;

using Magic;

using Thread = System.Threading.Thread;

#pragma warning disable 109

public class SingleRuleScoreSetup : global::clojure.lang.AFunction {
    internal static Keyword TypeKeyword;
    internal static Keyword OptsKeyword;
    internal static Var NthVar;
    internal static Var MkScoreSingleRuleVar;
    /// <summary>
    /// Keyword.intern returns one shared instance per name, so these keywords are identical to
    /// those of the other classes. The vars are looked up by name, and getRawRoot is read on each
    /// call, so a later redefinition of mk-score-single-rule is picked up; thread-local bindings
    /// are ignored.
    /// </summary>
    static SingleRuleScoreSetup () {
        TypeKeyword = Keyword.intern((string) null, "type");
        OptsKeyword = Keyword.intern((string) null, "opts");
        NthVar = RT.var("clojure.core", "nth");
        MkScoreSingleRuleVar = RT.var("norsavel.big-two.score", "mk-score-single-rule");
    }
    public SingleRuleScoreSetup () { }
    /// <summary>The [type opts] of a round rule as the rule map mk-score-single-rule takes.</summary>
    public override object invoke(object rule) {
        // nth is called with a nil default, so a rule with fewer than two items gives nil instead
        // of throwing. For example, [:x] gives type :x and opts nil.
        object type = ((IFn) NthVar.getRawRoot()).invoke(rule, 0L, null);
        object opts = ((IFn) NthVar.getRawRoot()).invoke(rule, 1L, null);
        // mapUniqueKeys skips the duplicate-key check, which holds here because :type and :opts
        // are distinct.
        return ((IFn) MkScoreSingleRuleVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKeyword, type, OptsKeyword, opts));
    }
    /// <summary>
    /// Only the one-argument call is reported as supported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Applies Clojure truthiness: the value passes through unless it is nil or boolean false, and in
/// those cases Fallback is returned. If Fallback was never assigned, a falsy input yields null.
/// </summary>
public class FallbackIfFalsy : global::clojure.lang.AFunction {
    internal  object Fallback;
    public FallbackIfFalsy () { }
    public override object invoke(object value) {
        object test = value;
        // Examples: false gives Fallback, nil gives Fallback, and 0 gives 0, because only nil and
        // false count as falsy.
        return (value is bool ? (bool) test : test != null) ? value : Fallback;
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Step function for reduce. The accumulated score comes first and the element, a rule fn, comes
/// second. The rule fn is called with the score and the captured Context, so every rule sees the
/// same context object.
/// </summary>
public class ContextApplier : global::clojure.lang.AFunction {
    internal  object Context;
    public ContextApplier () { }
    public override object invoke(object score, object fn) {
        return ((IFn) fn).invoke(score, Context);
    }
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
public class InitialScoreState : global::clojure.lang.AFunction {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var ReduceVar;
    internal static Var AssocVar;
    internal static Var CountVar;
    internal static Var ConjVar;
    internal static Var VecVar;
    internal static Var RepeatVar;
    internal static Var UpdateInVar;
    /// <summary>
    /// Ordered sequence of two-argument rule fns, each taking (score, histories). It must be
    /// assigned before invoke. A nil or empty sequence leaves the opened score unchanged.
    /// </summary>
    internal  object Initial;
    static InitialScoreState () {
        StartLineKeyword = Keyword.intern((string) null, "start-line");
        SourceSpanKeyword = Keyword.intern((string) null, "source-span");
        EndColumnKeyword = Keyword.intern((string) null, "end-column");
        ColumnKeyword = Keyword.intern((string) null, "column");
        RecordsKeyword = Keyword.intern((string) null, "records");
        LastRoundDetailKeyword = Keyword.intern((string) null, "last-round-detail");
        TotalKeyword = Keyword.intern((string) null, "total");
        LineKeyword = Keyword.intern((string) null, "line");
        EndLineKeyword = Keyword.intern((string) null, "end-line");
        StartColumnKeyword = Keyword.intern((string) null, "start-column");
        PlayersKeyword = Keyword.intern((string) null, "players");
        RoundsKeyword = Keyword.intern((string) null, "rounds");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        CountVar = RT.var("clojure.core", "count");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        RepeatVar = RT.var("clojure.core", "repeat");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }
    public InitialScoreState () { }
    /// <summary>
    /// Opens a round on `score` (a fresh score when nil): a zero record per player and an empty
    /// last-round detail, then applies each rule fn of `Initial` with the `histories`.
    /// </summary>
    public override object invoke(object score, object histories) {
        // The player count comes from the :players entry of histories. A nil or missing entry
        // counts as 0, which makes every per-player vector empty.
        int n = RT.count(PlayersKeyword.invoke(histories));
        // A vector of n zeros; with four players it is [0 0 0 0]. The same value serves as the
        // fresh :total and as the new round's record.
        object zeros = ((IFn) VecVar.getRawRoot()).invoke(((IFn) RepeatVar.getRawRoot()).invoke((long) n, 0L));
        FallbackIfFalsy fresh = new FallbackIfFalsy();
        // The fresh score is built on every call, even when score is present. It is {:rounds
        // {:total zeros :records []}}, and it is used only when score is nil or false.
        fresh.Fallback = RT.mapUniqueKeys(RoundsKeyword, RT.mapUniqueKeys(TotalKeyword, zeros, RecordsKeyword, PersistentVector.EMPTY));
        // update-in conj appends this round's zero record to [:rounds :records]. From a fresh
        // score with four players, :records becomes [[0 0 0 0]] and :total stays [0 0 0 0]. An
        // existing score keeps its earlier records, and the new one goes last.
        object opened = ((IFn) UpdateInVar.getRawRoot()).invoke(fresh.invoke(score), RT.vector(RoundsKeyword, RecordsKeyword), ConjVar.getRawRoot(), zeros);
        // The previous round's detail is replaced, not merged. For four players it becomes four
        // {:total 0} maps, and the rule fns run after this reset.
        opened = ((IFn) AssocVar.getRawRoot()).invoke(opened, LastRoundDetailKeyword, ((IFn) VecVar.getRawRoot()).invoke(((IFn) RepeatVar.getRawRoot()).invoke((long) n, RT.mapUniqueKeys(TotalKeyword, 0L))));
        ContextApplier apply = new ContextApplier();
        apply.Context = histories;
        // reduce threads the score through Initial in sequence order, so each rule receives the
        // result of the one before it.
        return ((IFn) ReduceVar.getRawRoot()).invoke(apply, opened, Initial);
    }

    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
public partial class ScoreSingleRuleTyped : global::clojure.lang.AFunction, Magic.Function<IObj, object>  {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var NthVar;
    internal static Var ReduceVar;
    internal static Var AssocVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var ConjVar;
    internal static Var VecVar;
    internal static Var RepeatVar;
    internal static Var UpdateInVar;
    internal static Var MkScoreSingleRuleVar;
    /// <summary>
    /// Resolves the same keyword and var names as the other classes; the interned keywords compare
    /// identical across classes.
    /// </summary>
    static ScoreSingleRuleTyped () {
        StartLineKeyword = Keyword.intern((string) null, "start-line");
        SourceSpanKeyword = Keyword.intern((string) null, "source-span");
        EndColumnKeyword = Keyword.intern((string) null, "end-column");
        TypeKeyword = Keyword.intern((string) null, "type");
        ColumnKeyword = Keyword.intern((string) null, "column");
        RecordsKeyword = Keyword.intern((string) null, "records");
        LastRoundDetailKeyword = Keyword.intern((string) null, "last-round-detail");
        TotalKeyword = Keyword.intern((string) null, "total");
        LineKeyword = Keyword.intern((string) null, "line");
        OptsKeyword = Keyword.intern((string) null, "opts");
        EndLineKeyword = Keyword.intern((string) null, "end-line");
        StartColumnKeyword = Keyword.intern((string) null, "start-column");
        PlayersKeyword = Keyword.intern((string) null, "players");
        RoundsKeyword = Keyword.intern((string) null, "rounds");
        NthVar = RT.var("clojure.core", "nth");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        ConjVar = RT.var("clojure.core", "conj");
        VecVar = RT.var("clojure.core", "vec");
        RepeatVar = RT.var("clojure.core", "repeat");
        UpdateInVar = RT.var("clojure.core", "update-in");
        MkScoreSingleRuleVar = RT.var("norsavel.big-two.score", "mk-score-single-rule");
    }
    public ScoreSingleRuleTyped () { }
    /// <summary>
    /// The untyped entry point passes its single argument straight to invokeTyped, which this
    /// partial class declares as part of Magic.Function&lt;IObj, object&gt;.
    /// </summary>
    public override object invoke(object arg) {
        return invokeTyped(arg);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Closure over a final rule's type and opts, which must both be set before invoke. It has the same
/// (score, histories) shape as the rule fns that InitialScoreState reduces over.
/// </summary>
public class FinalScoreAssoc : global::clojure.lang.AFunction {
    internal static Keyword TypeKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword OptsKeyword;
    internal static Var AssocVar;
    internal static Var FinalRulePointsVar;
    internal  object type;
    internal  object opts;
    static FinalScoreAssoc () {
        TypeKeyword = Keyword.intern((string) null, "type");
        FinalKeyword = Keyword.intern((string) null, "final");
        OptsKeyword = Keyword.intern((string) null, "opts");
        AssocVar = RT.var("clojure.core", "assoc");
        FinalRulePointsVar = RT.var("norsavel.big-two.score", "final-rule-points");
    }
    public FinalScoreAssoc () { }
    public override object invoke(object score, object histories) {
        // final-rule-points receives the rebuilt {:type :opts} map, the current score and the
        // histories. Its result is stored under :final and overwrites any earlier value, so when
        // several such rules run, only the last one's result remains.
        return ((IFn) AssocVar.getRawRoot()).invoke(score, FinalKeyword, ((IFn) FinalRulePointsVar.getRawRoot()).invoke(RT.mapUniqueKeys(TypeKeyword, type, OptsKeyword, opts), score, histories));
    }

    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
public partial class FinalRulePointsTyped : global::clojure.lang.AFunction, Magic.Function<IObj, object>  {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var NthVar;
    internal static Var AssocVar;
    internal static Var FinalRulePointsVar;
    static FinalRulePointsTyped () {
        StartLineKeyword = Keyword.intern((string) null, "start-line");
        SourceSpanKeyword = Keyword.intern((string) null, "source-span");
        EndColumnKeyword = Keyword.intern((string) null, "end-column");
        TypeKeyword = Keyword.intern((string) null, "type");
        FinalKeyword = Keyword.intern((string) null, "final");
        ColumnKeyword = Keyword.intern((string) null, "column");
        LineKeyword = Keyword.intern((string) null, "line");
        OptsKeyword = Keyword.intern((string) null, "opts");
        EndLineKeyword = Keyword.intern((string) null, "end-line");
        StartColumnKeyword = Keyword.intern((string) null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        AssocVar = RT.var("clojure.core", "assoc");
        FinalRulePointsVar = RT.var("norsavel.big-two.score", "final-rule-points");
    }
    public FinalRulePointsTyped () { }
    /// <summary>
    /// Forwards to invokeTyped, the typed method of this partial class.
    /// </summary>
    public override object invoke(object arg) {
        return invokeTyped(arg);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Conditional composition of two captured fns. Both OuterFn and InnerFn must be set before a
/// truthy call, and arg is passed to both of them.
/// </summary>
public class ConditionalNestedApply : global::clojure.lang.AFunction {
    internal  object OuterFn;
    internal  object InnerFn;
    public ConditionalNestedApply () { }
    public override object invoke(object target, object arg, object condition) {
        object test = condition;
        // With a truthy condition the result is OuterFn(InnerFn(target, arg), arg). With nil or
        // false the result is nil, not target, so a caller that needs the unchanged target has to
        // handle that case itself.
        return (condition is bool ? (bool) test : test != null) ? ((IFn) OuterFn).invoke(((IFn) InnerFn).invoke(target, arg), arg) : null;
    }
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}
public partial class RoundScoreTyped : global::clojure.lang.AFunction, Magic.Function<IObj, object>  {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword FinalKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var MkScoreFinalVar;
    internal static Var MkScoreRoundVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    /// <summary>
    /// Resolves mk-score-final and mk-score-round by name, along with seq and seq?, so
    /// redefinitions of these vars are seen through their roots at call time.
    /// </summary>
    static RoundScoreTyped () {
        StartLineKeyword = Keyword.intern((string) null, "start-line");
        SourceSpanKeyword = Keyword.intern((string) null, "source-span");
        EndColumnKeyword = Keyword.intern((string) null, "end-column");
        FinalKeyword = Keyword.intern((string) null, "final");
        ColumnKeyword = Keyword.intern((string) null, "column");
        LineKeyword = Keyword.intern((string) null, "line");
        EndLineKeyword = Keyword.intern((string) null, "end-line");
        StartColumnKeyword = Keyword.intern((string) null, "start-column");
        RoundsKeyword = Keyword.intern((string) null, "rounds");
        MkScoreFinalVar = RT.var("norsavel.big-two.score", "mk-score-final");
        MkScoreRoundVar = RT.var("norsavel.big-two.score", "mk-score-round");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public RoundScoreTyped () { }
    /// <summary>
    /// The one-argument invoke forwards to invokeTyped, and HasArity below accepts only this arity.
    /// </summary>
    public override object invoke(object arg) {
        return invokeTyped(arg);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
