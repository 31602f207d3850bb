using System;
using clojure.lang;

public static class RuleLoader{
    public static void Initialize(){
        // The order of steps matters: the namespace setup runs before any addMethod call, because
        // each Register call looks up round-rule-points or final-rule-points by name and casts its
        // root to MultiFn. If a Register call runs before the eval that defines its multimethod,
        // the root is unbound and the cast throws.
        a.meta_game.core_expr_1.eval();
        a.meta_game.score.core_expr_0.eval();
        a.meta_game.score.core_expr_1.eval();
        a.meta_game.score.core_expr_2.Register();
        a.meta_game.score.core_expr_3.Register();
        a.meta_game.score.core_expr_4.Register();
        // This step sits between the round-rule and final-rule registrations, so any definitions
        // the final-rule methods depend on exist before core_expr_6 to core_expr_8 register them.
        a.meta_game.score.core_expr_5.eval();
        a.meta_game.score.core_expr_6.Register();
        a.meta_game.score.core_expr_7.Register();
        a.meta_game.score.core_expr_8.Register();
        a.meta_game.score.core_expr_9.eval();
        a.meta_game.score.core_expr_10.eval();
        a.meta_game.score.core_expr_11.eval();
        a.meta_game.score.core_expr_12.eval();
        a.meta_game.score.core_expr_13.eval();
    }
}
public class NamespaceReferrer:AFunction{
    internal static Var ReferVar;
    static NamespaceReferrer(){
        ReferVar = RT.var("clojure.core","refer");
    }
    public override Object invoke()
    {
        // The refer call runs inside an empty thread-binding frame. The finally block always pops
        // the frame, even when refer throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try{
            ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null,"clojure.core"));
            return null;
        }finally{
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int n) {
        if (n==0) return true;
        return false;
    }
}
public class RefOps:AFunction{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static RefOps(){
        CommuteVar = RT.var("clojure.core","commute");
        ConjVar = RT.var("clojure.core","conj");
        DerefVar = RT.var("clojure.core","deref");
    }
    public override bool HasArity(int n) {
        if (n==0) return true;
        return false;
    }
}
public class LastRecordRound:AFunction{
    internal static Keyword RecordsKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var LastVar;
    static LastRecordRound(){
        RecordsKeyword = Keyword.intern(null,"records");
        RoundsKeyword = Keyword.intern(null,"rounds");
        LastVar = RT.var("clojure.core","last");
    }
    public override Object invoke(Object state) {
        // The lookup is :rounds, then :records, then last. A missing key at any step yields nil,
        // and last of nil or of an empty record list is nil rather than an error.
        return ((IFn)(LastVar.getRawRoot())).invoke(((IFn)RecordsKeyword).invoke(((IFn)RoundsKeyword).invoke(state)));
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class RuleTypeSelector:AFunction{
    internal static Keyword TypeKeyword;
    static RuleTypeSelector(){
        TypeKeyword = Keyword.intern(null,"type");
    }
    /// <summary>
    /// The dispatch function for round-rule-points. Only the rule's :type selects the method, and
    /// the other three arguments are ignored. Registered types are win-order, sub-game-total and
    /// sub-game-final.
    /// </summary>
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        return ((IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
public class WinOrderRoundPoints:AFunction{
    internal static Keyword WinOrderKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword PlayersKeyword;
    internal static Var IsSeqVar;
    internal static Var GetInVar;
    internal static Var SeqVar;
    internal static Var LastSubSummaryVar;
    static WinOrderRoundPoints(){
        WinOrderKeyword = Keyword.intern(null,"win-order");
        OptsKeyword = Keyword.intern(null,"opts");
        PlayersKeyword = Keyword.intern(null,"players");
        IsSeqVar = RT.var("clojure.core","seq?");
        GetInVar = RT.var("clojure.core","get-in");
        SeqVar = RT.var("clojure.core","seq");
        LastSubSummaryVar = RT.var("norsavel.meta-game.score.core","last-sub-summary");
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_2{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"win-order"),(IFn)(new WinOrderRoundPoints()));
    }
}
}
public class SubGameTotalRoundPoints:AFunction{
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    static SubGameTotalRoundPoints(){
        TotalKeyword = Keyword.intern(null,"total");
        RoundsKeyword = Keyword.intern(null,"rounds");
    }
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        // The value is indexed by the player position into the round totals. If pos is out of
        // range or the key is missing, RT.get returns nil.
        return RT.get(((IFn)TotalKeyword).invoke(((IFn)RoundsKeyword).invoke(summary)),pos);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_3{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"sub-game-total"),(IFn)(new SubGameTotalRoundPoints()));
    }
}
}
public class SubGameFinalPoints:AFunction{
    internal static Keyword FinalKeyword;
    static SubGameFinalPoints(){
        FinalKeyword = Keyword.intern(null,"final");
    }
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        // This rule reads the position's value from the summary's :final entry, not from the round
        // totals.
        return RT.get(((IFn)FinalKeyword).invoke(summary),pos);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_4{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"sub-game-final"),(IFn)(new SubGameFinalPoints()));
    }
}
}
public class RuleTypeOf:AFunction{
    internal static Keyword TypeKeyword;
    static RuleTypeOf(){
        TypeKeyword = Keyword.intern(null,"type");
    }
    /// <summary>
    /// The dispatch function for final-rule-points, with three arguments. Registered types are
    /// beat-each-other, winner-beat-others and rounds-total.
    /// </summary>
    public override Object invoke(Object rule, Object summary, Object detail) {
        return ((IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
public class PointDeficit:AFunction{
    internal static Var MinusVar;
    internal static Var MultiplyVar;
    /// <summary>
    /// The Factor and sum fields are set by the code that creates this closure. They must be set
    /// before invoke, because a null sum would make the subtraction fail.
    /// </summary>
    internal int Factor;
    internal object sum;
    static PointDeficit(){
        MinusVar = RT.var("clojure.core","-");
        MultiplyVar = RT.var("clojure.core","*");
    }
    public override Object invoke(Object point) {
        // The result is point * Factor - sum. For example, point 5, Factor 4 and sum 12 give 8.
        // When sum is the total of all points and Factor is the player count, the result is zero
        // for a player exactly on the average.
        return ((IFn)(MinusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(point,Factor),sum);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class BeatEachOtherPoints:AFunction{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var MinusVar;
    internal static Var CountVar;
    internal static Var MultiplyVar;
    internal static Var MapvVar;
    internal static Var ApplyVar;
    internal static Var PlusVar;
    internal static Var GetInVar;
    static BeatEachOtherPoints(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        ColumnKeyword = Keyword.intern(null,"column");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        RoundsKeyword = Keyword.intern(null,"rounds");
        MinusVar = RT.var("clojure.core","-");
        CountVar = RT.var("clojure.core","count");
        MultiplyVar = RT.var("clojure.core","*");
        MapvVar = RT.var("clojure.core","mapv");
        ApplyVar = RT.var("clojure.core","apply");
        PlusVar = RT.var("clojure.core","+");
        GetInVar = RT.var("clojure.core","get-in");
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_6{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"beat-each-other"),(IFn)(new BeatEachOtherPoints()));
    }
}
}
public class WinnerRoundFilter:AFunction{
    internal static Keyword WinnerKeyword;
    internal static Keyword RoundRoleKeyword;
    internal static Var EqualVar;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
    static WinnerRoundFilter(){
        WinnerKeyword = Keyword.intern(null,"winner");
        RoundRoleKeyword = Keyword.intern(null,"round-role");
        EqualVar = RT.var("clojure.core","=");
        IsSeqVar = RT.var("clojure.core","seq?");
        SeqVar = RT.var("clojure.core","seq");
    }
    public override Object invoke(Object pos, Object entry) {
        Object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(entry);
        // When the entry is a seq, it is turned into a hash map before the lookup, so :round-role
        // is read the same way for seqs and maps. A non-seq entry is used as it is, and a nil
        // entry gives a nil role.
        Object entryMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)entry)) : entry;
        Object roundRole = RT.get(entryMap,RoundRoleKeyword);
        // The comparison is Clojure equality against the :winner keyword. Any other role,
        // including a missing one, gives nil, so this function only keeps indexes of winner
        // entries when it is used with keep-indexed style callers.
        Object isWinner = ((IFn)(EqualVar.getRawRoot())).invoke(WinnerKeyword,roundRole);
        // Clojure truthiness: false and null are falsey and every other value is truthy. The same
        // test appears in every conditional in this file.
        return (isWinner is bool ? (bool)isWinner : isWinner != null) ? pos : null;
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
public class PointMatcher:AFunction{
    internal static Var EqualVar;
    internal object Target;
    static PointMatcher(){
        EqualVar = RT.var("clojure.core","=");
    }
    public override Object invoke(Object pos, Object point) {
        Object matches = ((IFn)(EqualVar.getRawRoot())).invoke(point,Target);
        // The function returns the position when the point equals Target and nil otherwise. Equal
        // points at several positions each return their own position, so ties are all kept.
        return (matches is bool ? (bool)matches : matches != null) ? pos : null;
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
public class PointDifference:AFunction{
    internal static Var MinusVar;
    internal object Minuend;
    static PointDifference(){
        MinusVar = RT.var("clojure.core","-");
    }
    public override Object invoke(Object point) {
        // This is Minuend - point, so the sign is positive when the point is below Minuend. For
        // example, Minuend 10 and point 3 give 7.
        return ((IFn)(MinusVar.getRawRoot())).invoke(Minuend,point);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class ConditionalPointScale:AFunction{
    internal static Var MinusVar;
    internal static Var MultiplyVar;
    internal object Predicate;
    internal object ThenValue;
    internal object Subtrahend;
    /// <summary>
    /// If Scale is zero, every non-predicate position gets zero.
    /// </summary>
    internal int Scale;
    static ConditionalPointScale(){
        MinusVar = RT.var("clojure.core","-");
        MultiplyVar = RT.var("clojure.core","*");
    }
    public override Object invoke(Object pos, Object point) {
        // Predicate is called with the position, not the point, so the choice between ThenValue
        // and the scaled value depends only on where the player is.
        Object test = ((IFn)Predicate).invoke(pos);
        // Otherwise the result is (point - Subtrahend) * Scale. For example, point 7, Subtrahend 4
        // and Scale 3 give 9. A negative difference stays negative.
        return (test is bool ? (bool)test : test != null) ? ThenValue : ((IFn)(MultiplyVar.getRawRoot())).invoke(((IFn)(MinusVar.getRawRoot())).invoke(point,Subtrahend),Scale);
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
public class WinnerBeatOthersPoints:AFunction{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword WinnerKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword RoundRoleKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var IdentityVar;
    internal static Var EqualVar;
    internal static Var SetVar;
    internal static Var MinusVar;
    internal static Var CountVar;
    internal static Var MultiplyVar;
    internal static Var VecVar;
    internal static Var MaxVar;
    internal static Var FilterVar;
    internal static Var IsSeqVar;
    internal static Var MapVar;
    internal static Var ApplyVar;
    internal static Var PlusVar;
    internal static Var MapIndexedVar;
    internal static Var GetInVar;
    internal static Var SeqVar;
    internal static Var LastSubSummaryVar;
    static WinnerBeatOthersPoints(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        WinnerKeyword = Keyword.intern(null,"winner");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        ColumnKeyword = Keyword.intern(null,"column");
        RecordsKeyword = Keyword.intern(null,"records");
        RoundRoleKeyword = Keyword.intern(null,"round-role");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        PlayersKeyword = Keyword.intern(null,"players");
        RoundsKeyword = Keyword.intern(null,"rounds");
        IdentityVar = RT.var("clojure.core","identity");
        EqualVar = RT.var("clojure.core","=");
        SetVar = RT.var("clojure.core","set");
        MinusVar = RT.var("clojure.core","-");
        CountVar = RT.var("clojure.core","count");
        MultiplyVar = RT.var("clojure.core","*");
        VecVar = RT.var("clojure.core","vec");
        MaxVar = RT.var("clojure.core","max");
        FilterVar = RT.var("clojure.core","filter");
        IsSeqVar = RT.var("clojure.core","seq?");
        MapVar = RT.var("clojure.core","map");
        ApplyVar = RT.var("clojure.core","apply");
        PlusVar = RT.var("clojure.core","+");
        MapIndexedVar = RT.var("clojure.core","map-indexed");
        GetInVar = RT.var("clojure.core","get-in");
        SeqVar = RT.var("clojure.core","seq");
        LastSubSummaryVar = RT.var("norsavel.meta-game.score.core","last-sub-summary");
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_7{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"winner-beat-others"),(IFn)(new WinnerBeatOthersPoints()));
    }
}
}
public class RoundsTotalPoints:AFunction{
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var GetInVar;
    static RoundsTotalPoints(){
        TotalKeyword = Keyword.intern(null,"total");
        RoundsKeyword = Keyword.intern(null,"rounds");
        GetInVar = RT.var("clojure.core","get-in");
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace a.meta_game.score{
public static class core_expr_8{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"rounds-total"),(IFn)(new RoundsTotalPoints()));
    }
}
}
public class LastRoundDetailUpdater:AFunction{
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    internal static Keyword DetailKeyword;
    internal static Var RoundRulePointsVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var UpdateInVar;
    internal object rule;
    internal object RoundScore;
    internal object RoundDelta;
    /// <summary>
    /// The int fields are captured closure state and default to 0 if never set.
    /// </summary>
    internal int Multiplier;
    internal object type;
    static LastRoundDetailUpdater(){
        RecordsKeyword = Keyword.intern(null,"records");
        LastRoundDetailKeyword = Keyword.intern(null,"last-round-detail");
        TotalKeyword = Keyword.intern(null,"total");
        RoundsKeyword = Keyword.intern(null,"rounds");
        DetailKeyword = Keyword.intern(null,"detail");
        RoundRulePointsVar = RT.var("norsavel.meta-game.score.core","round-rule-points");
        PlusVar = RT.var("clojure.core","+");
        AssocInVar = RT.var("clojure.core","assoc-in");
        UpdateInVar = RT.var("clojure.core","update-in");
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
public class RoundsDetailAccumulator:AFunction{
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
    internal static Keyword DetailKeyword;
    internal static Var RoundRulePointsVar;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var DecVar;
    internal static Var ReduceVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var LastSubSummaryVar;
    internal static Var UpdateInVar;
    internal object rule;
    internal object type;
    static RoundsDetailAccumulator(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        ColumnKeyword = Keyword.intern(null,"column");
        RecordsKeyword = Keyword.intern(null,"records");
        LastRoundDetailKeyword = Keyword.intern(null,"last-round-detail");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        PlayersKeyword = Keyword.intern(null,"players");
        RoundsKeyword = Keyword.intern(null,"rounds");
        DetailKeyword = Keyword.intern(null,"detail");
        RoundRulePointsVar = RT.var("norsavel.meta-game.score.core","round-rule-points");
        CountVar = RT.var("clojure.core","count");
        RangeVar = RT.var("clojure.core","range");
        DecVar = RT.var("clojure.core","dec");
        ReduceVar = RT.var("clojure.core","reduce");
        PlusVar = RT.var("clojure.core","+");
        AssocInVar = RT.var("clojure.core","assoc-in");
        LastSubSummaryVar = RT.var("norsavel.meta-game.score.core","last-sub-summary");
        UpdateInVar = RT.var("clojure.core","update-in");
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
public partial class SummaryTransformer:AFunction, Magic.Function<IObj,Object>{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PlayersKeyword;
    internal static Keyword RoundsKeyword;
    internal static Keyword DetailKeyword;
    internal static Var RoundRulePointsVar;
    internal static Var CountVar;
    internal static Var RangeVar;
    internal static Var DecVar;
    internal static Var IsSeqVar;
    internal static Var ReduceVar;
    internal static Var PlusVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;
    internal static Var LastSubSummaryVar;
    internal static Var UpdateInVar;
    static SummaryTransformer(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        TypeKeyword = Keyword.intern(null,"type");
        ColumnKeyword = Keyword.intern(null,"column");
        RecordsKeyword = Keyword.intern(null,"records");
        LastRoundDetailKeyword = Keyword.intern(null,"last-round-detail");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        PlayersKeyword = Keyword.intern(null,"players");
        RoundsKeyword = Keyword.intern(null,"rounds");
        DetailKeyword = Keyword.intern(null,"detail");
        RoundRulePointsVar = RT.var("norsavel.meta-game.score.core","round-rule-points");
        CountVar = RT.var("clojure.core","count");
        RangeVar = RT.var("clojure.core","range");
        DecVar = RT.var("clojure.core","dec");
        IsSeqVar = RT.var("clojure.core","seq?");
        ReduceVar = RT.var("clojure.core","reduce");
        PlusVar = RT.var("clojure.core","+");
        AssocInVar = RT.var("clojure.core","assoc-in");
        SeqVar = RT.var("clojure.core","seq");
        LastSubSummaryVar = RT.var("norsavel.meta-game.score.core","last-sub-summary");
        UpdateInVar = RT.var("clojure.core","update-in");
    }
    public override Object invoke(Object summary) {
        // The untyped entry point forwards to invokeTyped, which is declared in another part of
        // this partial class. Only arity 1 is accepted.
        return invokeTyped(summary);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class RoundRuleFactory:AFunction{
    internal static Keyword TypeKeyword;
    internal static Keyword OptsKeyword;
    internal static Var NthVar;
    internal static Var MkScoreRoundRuleVar;
    static RoundRuleFactory(){
        TypeKeyword = Keyword.intern(null,"type");
        OptsKeyword = Keyword.intern(null,"opts");
        NthVar = RT.var("clojure.core","nth");
        MkScoreRoundRuleVar = RT.var("norsavel.meta-game.score.core","mk-score-round-rule");
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class OrDefaultValue:AFunction{
    internal object Fallback;
    public override Object invoke(Object value) {
        // The function returns value when it is truthy. Both nil and false fall back to Fallback,
        // so a stored false can never be returned.
        return (value is bool ? (bool)value : value != null) ? value : Fallback;
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
public class DeferredScoreCall:AFunction{
    internal object FirstArg;
    internal object SecondArg;
    public override Object invoke(Object score, Object function) {
        // The stored arguments are appended after the score, so the call becomes (function score
        // FirstArg SecondArg). This shape suits update or swap-style callers that pass the current
        // value first.
        return ((IFn)function).invoke(score,FirstArg,SecondArg);
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
public class ScoreRoundInitializer:AFunction{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword LastSubGameScoreKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var RepeatVar;
    internal static Var CountVar;
    internal static Var VecVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    internal static Var AssocVar;
    internal static Var UpdateInVar;
    internal object Seed;
    static ScoreRoundInitializer(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        LastSubGameScoreKeyword = Keyword.intern(null,"last-sub-game-score");
        ColumnKeyword = Keyword.intern(null,"column");
        RecordsKeyword = Keyword.intern(null,"records");
        LastRoundDetailKeyword = Keyword.intern(null,"last-round-detail");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        RoundsKeyword = Keyword.intern(null,"rounds");
        RepeatVar = RT.var("clojure.core","repeat");
        CountVar = RT.var("clojure.core","count");
        VecVar = RT.var("clojure.core","vec");
        ReduceVar = RT.var("clojure.core","reduce");
        ConjVar = RT.var("clojure.core","conj");
        AssocVar = RT.var("clojure.core","assoc");
        UpdateInVar = RT.var("clojure.core","update-in");
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
public partial class ScoreRoundBuilder:AFunction, Magic.Function<IObj,Object>{
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword LastSubGameScoreKeyword;
    internal static Keyword TypeKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword RecordsKeyword;
    internal static Keyword LastRoundDetailKeyword;
    internal static Keyword TotalKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword OptsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var RepeatVar;
    internal static Var CountVar;
    internal static Var VecVar;
    internal static Var NthVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var MkScoreRoundRuleVar;
    internal static Var ConjVar;
    internal static Var AssocVar;
    internal static Var UpdateInVar;
    static ScoreRoundBuilder(){
        StartLineKeyword = Keyword.intern(null,"start-line");
        SourceSpanKeyword = Keyword.intern(null,"source-span");
        EndColumnKeyword = Keyword.intern(null,"end-column");
        LastSubGameScoreKeyword = Keyword.intern(null,"last-sub-game-score");
        TypeKeyword = Keyword.intern(null,"type");
        ColumnKeyword = Keyword.intern(null,"column");
        RecordsKeyword = Keyword.intern(null,"records");
        LastRoundDetailKeyword = Keyword.intern(null,"last-round-detail");
        TotalKeyword = Keyword.intern(null,"total");
        LineKeyword = Keyword.intern(null,"line");
        OptsKeyword = Keyword.intern(null,"opts");
        EndLineKeyword = Keyword.intern(null,"end-line");
        StartColumnKeyword = Keyword.intern(null,"start-column");
        RoundsKeyword = Keyword.intern(null,"rounds");
        RepeatVar = RT.var("clojure.core","repeat");
        CountVar = RT.var("clojure.core","count");
        VecVar = RT.var("clojure.core","vec");
        NthVar = RT.var("clojure.core","nth");
        MapVar = RT.var("clojure.core","map");
        ReduceVar = RT.var("clojure.core","reduce");
        MkScoreRoundRuleVar = RT.var("norsavel.meta-game.score.core","mk-score-round-rule");
        ConjVar = RT.var("clojure.core","conj");
        AssocVar = RT.var("clojure.core","assoc");
        UpdateInVar = RT.var("clojure.core","update-in");
    }
    public override Object invoke(Object options) {
        // This forwards to invokeTyped with the options. Any other arity is rejected by HasArity.
        return invokeTyped(options);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
