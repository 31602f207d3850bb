/*
 * Scores a game made of sub-games, round by round, on an immutable Clojure score map. Each round,
 * ScoreRoundInitializer stores the sub-game's score and appends a zero row to :rounds :records. It
 * also fills in :rounds :total if absent and resets :last-round-detail, then folds each function
 * in its Seed over the score. RoundsDetailAccumulator has the shape of such a function: it reduces
 * LastRoundDetailUpdater over the player positions, adding each rule's points from the
 * round-rule-points multimethod to the new row, the running total and the detail. Final rules
 * registered on final-rule-points turn the rounds' totals into final points, and
 * RuleLoader.Initialize runs the namespace's top-level forms in a fixed order.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the namespace's compiled top-level forms in order. Each Register casts the current root of
/// a named var to MultiFn and adds a method to it, so that var must already hold a multimethod when
/// the Register runs. If it does not, the cast throws, so keep the registrations after the
/// evaluations that precede them here.
/// </summary>
public static class RuleLoader{
    public static void Initialize(){
        norsavel.meta_game.core_expr_1.eval();
        norsavel.meta_game.score.core_expr_0.eval();
        norsavel.meta_game.score.core_expr_1.eval();
        norsavel.meta_game.score.core_expr_2.Register();
        norsavel.meta_game.score.core_expr_3.Register();
        norsavel.meta_game.score.core_expr_4.Register();
        norsavel.meta_game.score.core_expr_5.eval();
        norsavel.meta_game.score.core_expr_6.Register();
        norsavel.meta_game.score.core_expr_7.Register();
        norsavel.meta_game.score.core_expr_8.Register();
        norsavel.meta_game.score.core_expr_9.eval();
        norsavel.meta_game.score.core_expr_10.eval();
        norsavel.meta_game.score.core_expr_11.eval();
        norsavel.meta_game.score.core_expr_12.eval();
        norsavel.meta_game.score.core_expr_13.eval();
    }
}
/// <summary>
/// Zero-argument function that refers every public var of clojure.core into the current namespace.
/// </summary>
public class NamespaceReferrer:AFunction{
    internal static Var ReferVar;
    static NamespaceReferrer(){
        ReferVar = RT.var("clojure.core","refer");
    }
    public override Object invoke()
    {
        // The empty binding frame is popped in the finally block, so the frame is balanced even
        // when refer throws.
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
/// <summary>
/// Zero-argument function that returns whatever commute returns, which is the ref's new
/// in-transaction value.
/// </summary>
public class RefOps:AFunction{
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static RefOps(){
        CommuteVar = RT.var("clojure.core","commute");
        ConjVar = RT.var("clojure.core","conj");
        DerefVar = RT.var("clojure.core","deref");
    }
    public override Object invoke()
    {
        // Adds the namespace to *loaded-libs*; commute needs the transaction the ns form runs it in.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),Symbol.intern(null,"norsavel.meta-game.score.core"));
    }
    public override bool HasArity(int n) {
        if (n==0) return true;
        return false;
    }
}
/// <summary>
/// One-argument function returning (last (:records (:rounds state))), the newest record row.
/// ScoreRoundInitializer appends rows at the end of a vector, so this is the row that round rules
/// are filling. With no records it gives nil.
/// </summary>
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
        return ((IFn)(LastVar.getRawRoot())).invoke(((IFn)RecordsKeyword).invoke(((IFn)RoundsKeyword).invoke(state)));
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// Returns the rule's :type and ignores the other three arguments. It takes the same four arguments
/// as the round-rule-points methods below, which are keyed by such :type values.
/// </summary>
public class RuleTypeSelector:AFunction{
    internal static Keyword TypeKeyword;
    static RuleTypeSelector(){
        TypeKeyword = Keyword.intern(null,"type");
    }
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        return ((IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
/// <summary>
/// Round-rule method for :win-order. Its arguments are the rule, the sub-game score, the summary
/// and the player position, in the order LastRoundDetailUpdater passes them.
/// </summary>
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
    /// <summary>
    /// win-order: the points the rule's :opts give for the player's finishing order in the last
    /// sub-game; an order the opts do not name gives nil.
    /// </summary>
    public override Object invoke(Object rule, Object subScore, Object summary, Object pos) {
        // A rule given as a seq of alternating keys and values, such as (:opts {1 3}), is turned
        // into a hash map so that :opts can be read from it. A rule that is already a map is used
        // as it is.
        Object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(rule);
        Object ruleMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke(rule)) : rule;
        Object opts = RT.get(ruleMap,OptsKeyword);
        // Reads [:players pos :win-order] from what last-sub-summary returns for the summary. A
        // missing player or order gives nil.
        Object winOrder = ((IFn)(GetInVar.getRawRoot())).invoke(((IFn)(LastSubSummaryVar.getRawRoot())).invoke(summary),RT.vector(PlayersKeyword,pos,WinOrderKeyword));
        // The order is looked up in opts. For example, opts {1 10, 2 5} and win-order 2 give 5,
        // while win-order 3 gives nil, which LastRoundDetailUpdater counts as 0.
        return RT.get(opts,winOrder);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds WinOrderRoundPoints to round-rule-points under the dispatch value :win-order.
/// </summary>
public static class core_expr_2{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"win-order"),(IFn)(new WinOrderRoundPoints()));
    }
}
}
/// <summary>
/// Round-rule method for :sub-game-total, giving the player's running total taken from the
/// sub-game's own score.
/// </summary>
public class SubGameTotalRoundPoints:AFunction{
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    static SubGameTotalRoundPoints(){
        TotalKeyword = Keyword.intern(null,"total");
        RoundsKeyword = Keyword.intern(null,"rounds");
    }
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        // The second argument is the sub-game score that LastRoundDetailUpdater passes. The result
        // is (get (:total (:rounds it)) pos), which is nil when the position is missing.
        return RT.get(((IFn)TotalKeyword).invoke(((IFn)RoundsKeyword).invoke(summary)),pos);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds SubGameTotalRoundPoints to round-rule-points under :sub-game-total.
/// </summary>
public static class core_expr_3{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"sub-game-total"),(IFn)(new SubGameTotalRoundPoints()));
    }
}
}
/// <summary>
/// Round-rule method for :sub-game-final, giving the player's entry in the sub-game score's :final
/// collection.
/// </summary>
public class SubGameFinalPoints:AFunction{
    internal static Keyword FinalKeyword;
    static SubGameFinalPoints(){
        FinalKeyword = Keyword.intern(null,"final");
    }
    public override Object invoke(Object rule, Object summary, Object detail, Object pos) {
        // The lookup is (get (:final second-arg) pos). For example, :final [7 2 0] and pos 1 give
        // 2.
        return RT.get(((IFn)FinalKeyword).invoke(summary),pos);
    }
    public override bool HasArity(int n) {
        if (n==4) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds SubGameFinalPoints to round-rule-points under :sub-game-final.
/// </summary>
public static class core_expr_4{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","round-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"sub-game-final"),(IFn)(new SubGameFinalPoints()));
    }
}
}
/// <summary>
/// Returns the rule's :type. It takes the three arguments (rule score summary) of the
/// final-rule-points methods below.
/// </summary>
public class RuleTypeOf:AFunction{
    internal static Keyword TypeKeyword;
    static RuleTypeOf(){
        TypeKeyword = Keyword.intern(null,"type");
    }
    public override Object invoke(Object rule, Object summary, Object detail) {
        return ((IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
/// <summary>
/// Per-player step of beat-each-other: point * Factor - sum. BeatEachOtherPoints sets Factor to the
/// number of players and sum to the sum of all totals.
/// </summary>
public class PointDeficit:AFunction{
    internal static Var MinusVar;
    internal static Var MultiplyVar;
    /// <summary>
    /// The number of totals. It is set before the first invoke, and the instance is not shared
    /// between calls.
    /// </summary>
    internal int Factor;
    internal object sum;
    static PointDeficit(){
        MinusVar = RT.var("clojure.core","-");
        MultiplyVar = RT.var("clojure.core","*");
    }
    public override Object invoke(Object point) {
        // Totals [5 3 1] give Factor 3 and sum 9, so the results are 15-9=6, 9-9=0 and 3-9=-6. The
        // results of one call always add up to zero.
        return ((IFn)(MinusVar.getRawRoot())).invoke(((IFn)(MultiplyVar.getRawRoot())).invoke(point,Factor),sum);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// Final-rule method for :beat-each-other. It scores every player against all the others from the
/// rounds' totals.
/// </summary>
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
    /// <summary>
    /// beat-each-other: every player scores the difference of its total against each other
    /// player's, that is total * count - the sum of all totals.
    /// </summary>
    public override Object invoke(Object rule, Object score, Object summary) {
        // The totals are (get-in score [:rounds :total]), with one number per position.
        Object total = ((IFn)(GetInVar.getRawRoot())).invoke(score,RT.vector(RoundsKeyword,TotalKeyword));
        PointDeficit deficit = new PointDeficit();
        // Each player's own difference to itself is 0, so multiplying by the full count, self
        // included, still gives the sum of differences against the others.
        deficit.Factor = RT.count(total);
        // Applying + to an empty or nil total gives 0, and the mapv below then returns [], so a
        // score with no totals yields an empty vector.
        deficit.sum = ((IFn)(ApplyVar.getRawRoot())).invoke(PlusVar.getRawRoot(),total);
        // The result is a vector in position order. Totals [4 4] give [0 0].
        return ((IFn)(MapvVar.getRawRoot())).invoke(deficit,total);
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds BeatEachOtherPoints to final-rule-points under :beat-each-other.
/// </summary>
public static class core_expr_6{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"beat-each-other"),(IFn)(new BeatEachOtherPoints()));
    }
}
}
/// <summary>
/// map-indexed step that keeps a player's position when its :round-role is :winner and gives nil
/// otherwise. filter identity then turns the result into the winners' positions.
/// </summary>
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
        // A player entry given as a key/value seq is turned into a map before :round-role is read.
        Object entryMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)entry)) : entry;
        Object roundRole = RT.get(entryMap,RoundRoleKeyword);
        Object isWinner = ((IFn)(EqualVar.getRawRoot())).invoke(WinnerKeyword,roundRole);
        // Position 0 is a number, not nil or false, so it counts as true. filter identity
        // therefore keeps a winner at index 0.
        return (isWinner is bool ? (bool)isWinner : isWinner != null) ? pos : null;
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
/// <summary>
/// map-indexed step that gives the position when the point equals Target and nil otherwise. Used to
/// find every position that shares the highest total.
/// </summary>
public class PointMatcher:AFunction{
    internal static Var EqualVar;
    internal object Target;
    static PointMatcher(){
        EqualVar = RT.var("clojure.core","=");
    }
    public override Object invoke(Object pos, Object point) {
        Object matches = ((IFn)(EqualVar.getRawRoot())).invoke(point,Target);
        // The comparison uses Clojure =, so 3 and 3.0 are not equal here.
        return (matches is bool ? (bool)matches : matches != null) ? pos : null;
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
/// <summary>
/// Gives Minuend - point. WinnerBeatOthersPoints sets Minuend to the best winner's total, so each
/// player's gap is measured from that total.
/// </summary>
public class PointDifference:AFunction{
    internal static Var MinusVar;
    internal object Minuend;
    static PointDifference(){
        MinusVar = RT.var("clojure.core","-");
    }
    public override Object invoke(Object point) {
        return ((IFn)(MinusVar.getRawRoot())).invoke(Minuend,point);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// map-indexed step for winner-beat-others. A position for which Predicate is truthy gets
/// ThenValue. Any other position gets (point - Subtrahend) * Scale.
/// </summary>
public class ConditionalPointScale:AFunction{
    internal static Var MinusVar;
    internal static Var MultiplyVar;
    /// <summary>
    /// WinnerBeatOthersPoints sets this to the set of winner positions; a Clojure set called on a
    /// position returns that position when it is a member and nil otherwise.
    /// </summary>
    internal object Predicate;
    internal object ThenValue;
    internal object Subtrahend;
    internal int Scale;
    static ConditionalPointScale(){
        MinusVar = RT.var("clojure.core","-");
        MultiplyVar = RT.var("clojure.core","*");
    }
    public override Object invoke(Object pos, Object point) {
        Object test = ((IFn)Predicate).invoke(pos);
        // With totals [10 7 4], winners #{0}, ThenValue 9, Subtrahend 10 and Scale 1, the results
        // are 9, -3 and -6.
        return (test is bool ? (bool)test : test != null) ? ThenValue : ((IFn)(MultiplyVar.getRawRoot())).invoke(((IFn)(MinusVar.getRawRoot())).invoke(point,Subtrahend),Scale);
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
/// <summary>
/// Final-rule method for :winner-beat-others. It turns the rounds' totals into a vector of final
/// points, one per position.
/// </summary>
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
    /// <summary>
    /// winner-beat-others: the winners of the last sub-game (or, when it names none, the players
    /// with the highest total) each win the gaps between the best winner's total and every
    /// player's; every other player pays its gap once per winner.
    /// </summary>
    public override Object invoke(Object rule, Object score, Object summary) {
        // vec makes the totals a vector, because map calls it as a function from position to total
        // further down. A seq could not be called that way.
        Object total = ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(GetInVar.getRawRoot())).invoke(score,RT.vector(RoundsKeyword,TotalKeyword)));
        Object players = ((IFn)PlayersKeyword).invoke(((IFn)(LastSubSummaryVar.getRawRoot())).invoke(summary));
        IFn identity = (IFn)IdentityVar.getRawRoot();
        // The winners are the positions flagged :winner among the players of the last sub-game, in
        // player order.
        Object winners = ((IFn)(FilterVar.getRawRoot())).invoke(identity,((IFn)(MapIndexedVar.getRawRoot())).invoke(new WinnerRoundFilter(),players));
        // seq gives nil for an empty sequence, so this branch runs when no player of the last
        // sub-game is flagged :winner.
        if (((IFn)(SeqVar.getRawRoot())).invoke(winners) == null) {
            PointMatcher best = new PointMatcher();
            // Fallback: every position whose total equals the highest total becomes a winner.
            // Totals [10 10 4] give winners (0 1).
            best.Target = ((IFn)(ApplyVar.getRawRoot())).invoke(MaxVar.getRawRoot(),total);
            winners = ((IFn)(FilterVar.getRawRoot())).invoke(identity,((IFn)(MapIndexedVar.getRawRoot())).invoke(best,total));
        }
        Object winnerSet = ((IFn)(SetVar.getRawRoot())).invoke(winners);
        // The best winner's total. Calling the totals vector as a function maps each winner
        // position to its total.
        Object winnerPoint = ((IFn)(ApplyVar.getRawRoot())).invoke(MaxVar.getRawRoot(),((IFn)(MapVar.getRawRoot())).invoke(total,winnerSet));
        PointDifference gap = new PointDifference();
        gap.Minuend = winnerPoint;
        ConditionalPointScale scale = new ConditionalPointScale();
        scale.Predicate = winnerSet;
        // Every winner receives the same value, the sum of all players' gaps to the best winner's
        // total, its own gap included. Winners with different totals still score alike.
        scale.ThenValue = ((IFn)(ApplyVar.getRawRoot())).invoke(PlusVar.getRawRoot(),((IFn)(MapVar.getRawRoot())).invoke(gap,total));
        scale.Subtrahend = winnerPoint;
        // Each non-winner pays its gap once for every winner. Totals [10 10 4] with winners #{0 1}
        // give gaps 0+0+6=6, so each winner gets 6 and position 2 gets (4-10)*2=-12.
        scale.Scale = RT.count(winnerSet);
        // The result is a vector in position order. Totals [10 7 4] with winner #{0} give [9 -3
        // -6].
        return ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(MapIndexedVar.getRawRoot())).invoke(scale,total));
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds WinnerBeatOthersPoints to final-rule-points under :winner-beat-others.
/// </summary>
public static class core_expr_7{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"winner-beat-others"),(IFn)(new WinnerBeatOthersPoints()));
    }
}
}
/// <summary>
/// Final-rule method for :rounds-total.
/// </summary>
public class RoundsTotalPoints:AFunction{
    internal static Keyword TotalKeyword;
    internal static Keyword RoundsKeyword;
    internal static Var GetInVar;
    static RoundsTotalPoints(){
        TotalKeyword = Keyword.intern(null,"total");
        RoundsKeyword = Keyword.intern(null,"rounds");
        GetInVar = RT.var("clojure.core","get-in");
    }
    /// <summary>
    /// rounds-total: the final points are the rounds' totals.
    /// </summary>
    public override Object invoke(Object rule, Object score, Object summary) {
        // Returns the totals unchanged, or nil when the score has no [:rounds :total].
        return ((IFn)(GetInVar.getRawRoot())).invoke(score,RT.vector(RoundsKeyword,TotalKeyword));
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
namespace norsavel.meta_game.score{
/// <summary>
/// Adds RoundsTotalPoints to final-rule-points under :rounds-total.
/// </summary>
public static class core_expr_8{
    public static void Register(){
        ((MultiFn)(RT.var("norsavel.meta-game.score.core","final-rule-points").getRawRoot())).addMethod(Keyword.intern(null,"rounds-total"),(IFn)(new RoundsTotalPoints()));
    }
}
}
/// <summary>
/// Reduce step run once for each player position in one round rule. RoundsDetailAccumulator fills
/// in its instance fields before the reduce starts.
/// </summary>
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
    /// <summary>
    /// The rule map passed as the first argument to round-rule-points, which dispatches on the
    /// rule's :type.
    /// </summary>
    internal object rule;
    /// <summary>
    /// Passed as the second argument to round-rule-points; RoundsDetailAccumulator sets it to the
    /// sub-game score.
    /// </summary>
    internal object RoundScore;
    /// <summary>
    /// Passed as the third argument to round-rule-points; RoundsDetailAccumulator sets it to the
    /// summary.
    /// </summary>
    internal object RoundDelta;
    /// <summary>
    /// Holds the index of the record row to add to, which is the last row of :rounds :records.
    /// </summary>
    internal int Multiplier;
    /// <summary>
    /// The key under which this rule's points are stored in the player's :detail map.
    /// </summary>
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
    /// <summary>
    /// One position of a round rule: adds the rule's points to the position in this round's record,
    /// in the rounds' total and in the last round's detail, where they are also kept under the
    /// rule's type.
    /// </summary>
    public override Object invoke(Object score, Object pos) {
        // The arguments are, in order, the rule, the sub-game score, the summary and the position,
        // matching the four-argument methods above.
        Object points = ((IFn)(RoundRulePointsVar.getRawRoot())).invoke(rule,RoundScore,RoundDelta,pos);
        // A method that gives nil, such as win-order for an order its opts do not name, counts as
        // 0 points.
        points = points == null ? (Object)0L : points;
        IFn updateIn = (IFn)UpdateInVar.getRawRoot();
        Object plus = PlusVar.getRawRoot();
        // Adds the points to the position's cell in the current record row. The cell must already
        // hold a number, which ScoreRoundInitializer's zero row supplies; + on a nil cell would
        // throw.
        Object withRecord = updateIn.invoke(score,RT.vector(RoundsKeyword,RecordsKeyword,Multiplier,pos),plus,points);
        // Adds the points to the running total at the position, which must also already hold a
        // number.
        Object withTotal = updateIn.invoke(withRecord,RT.vector(RoundsKeyword,TotalKeyword,pos),plus,points);
        // assoc-in sets rather than adds, so a second rule of the same type at the same position
        // replaces this entry, while the record, total and detail :total still add both rules'
        // points.
        Object withDetail = ((IFn)(AssocInVar.getRawRoot())).invoke(withTotal,RT.vector(LastRoundDetailKeyword,pos,DetailKeyword,type),points);
        // Example: 5 points at pos 1 for type :win-order, starting from zeros, give a record row
        // [0 5 0], a total raised by 5, and a detail of {:total 5, :detail {:win-order 5}}.
        return updateIn.invoke(withDetail,RT.vector(LastRoundDetailKeyword,pos,TotalKeyword),plus,points);
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
/// <summary>
/// Three-argument score function (score subScore summary) for one round rule. rule and type must be
/// set before invoke.
/// </summary>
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
    /// <summary>
    /// A round rule's score function: runs the rule for every player of the last sub-game.
    /// </summary>
    public override Object invoke(Object score, Object subScore, Object summary) {
        // The number of positions comes from the players of the last sub-game.
        // ScoreRoundInitializer sizes the zero row from the sub-game score's totals, so the two
        // counts must agree or the updates find no zero to add to.
        int playerCount = RT.count(((IFn)PlayersKeyword).invoke(((IFn)(LastSubSummaryVar.getRawRoot())).invoke(summary)));
        LastRoundDetailUpdater updater = new LastRoundDetailUpdater();
        updater.rule = rule;
        updater.type = type;
        updater.RoundScore = subScore;
        updater.RoundDelta = summary;
        // Index of the last record row, which is count - 1. For example, 3 records give index 2.
        // The initializer must have appended the row first; with no records this would be -1.
        updater.Multiplier = (int)RT.longCast(((IFn)(DecVar.getRawRoot())).invoke(RT.count(((IFn)RecordsKeyword).invoke(((IFn)RoundsKeyword).invoke(score)))));
        // Folds the updater over positions 0 to playerCount-1, threading the score through each
        // position in turn.
        return ((IFn)(ReduceVar.getRawRoot())).invoke(updater,score,((IFn)(RangeVar.getRawRoot())).invoke(playerCount));
    }
    public override bool HasArity(int n) {
        if (n==3) return true;
        return false;
    }
}
public partial class ScoreRoundRuleBuilder:AFunction, Magic.Function<IObj,Object>{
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
    static ScoreRoundRuleBuilder(){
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
    /// <summary>
    /// Forwards its single argument to invokeTyped.
    /// </summary>
    public override Object invoke(Object summary) {
        return invokeTyped(summary);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// Builds a round rule's score function from a [type opts] pair.
/// </summary>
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
    public override Object invoke(Object entry) {
        // [type opts] -> the score function of that round rule; a missing opts gives nil.
        Object type = ((IFn)(NthVar.getRawRoot())).invoke(entry,0L,null);
        Object opts = ((IFn)(NthVar.getRawRoot())).invoke(entry,1L,null);
        // For example, [:win-order {1 3}] becomes {:type :win-order, :opts {1 3}} before it is
        // passed to mk-score-round-rule.
        return ((IFn)(MkScoreRoundRuleVar.getRawRoot())).invoke(RT.mapUniqueKeys(TypeKeyword,type,OptsKeyword,opts));
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// Returns the value when it is truthy and Fallback otherwise. Both nil and false get the fallback.
/// </summary>
public class OrDefaultValue:AFunction{
    internal object Fallback;
    public override Object invoke(Object value) {
        return (value is bool ? (bool)value : value != null) ? value : Fallback;
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
/// <summary>
/// Reduce step that calls the function it is given with the running score followed by FirstArg and
/// SecondArg.
/// </summary>
public class DeferredScoreCall:AFunction{
    internal object FirstArg;
    internal object SecondArg;
    public override Object invoke(Object score, Object function) {
        // In a reduce, the accumulator comes first and the collection item second, so folding over
        // a sequence of score functions calls each in turn on the score returned by the one
        // before.
        return ((IFn)function).invoke(score,FirstArg,SecondArg);
    }
    public override bool HasArity(int n) {
        if (n==2) return true;
        return false;
    }
}
/// <summary>
/// Three-argument function that prepares the score for a new round and then applies the round
/// rules. Seed must be set before invoke.
/// </summary>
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
    /// <summary>
    /// The collection of three-argument score functions that is folded, in order, over the prepared
    /// score.
    /// </summary>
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
    /// <summary>
    /// Starts this round: keeps the sub-game's score, opens a zero record and zero details for each
    /// of its players, then folds every round rule (Seed) over the score.
    /// </summary>
    public override Object invoke(Object score, Object subScore, Object summary) {
        // The player count is the length of the sub-game score's [:rounds :total]; a missing total
        // gives 0 players.
        int playerCount = RT.count(((IFn)TotalKeyword).invoke(((IFn)RoundsKeyword).invoke(subScore)));
        IFn vec = (IFn)VecVar.getRawRoot();
        IFn updateIn = (IFn)UpdateInVar.getRawRoot();
        // For a sub-game total of [12 8 5], zeros is [0 0 0] and details is [{:total 0} {:total 0}
        // {:total 0}].
        Object zeros = vec.invoke(((IFn)(RepeatVar.getRawRoot())).invoke(playerCount,0L));
        Object details = vec.invoke(((IFn)(RepeatVar.getRawRoot())).invoke(playerCount,RT.mapUniqueKeys(TotalKeyword,0L)));
        // The previous round's :last-round-detail is replaced outright, so it only ever describes
        // the current round.
        Object started = ((IFn)(AssocVar.getRawRoot())).invoke(score,LastSubGameScoreKeyword,subScore,LastRoundDetailKeyword,details);
        // vec turns a missing records collection into [] and any seq into a vector. conj then
        // appends at the end, so the new row is both last and at index count - 1, which is where
        // LastRecordRound and RoundsDetailAccumulator look for it.
        Object withRecords = updateIn.invoke(started,RT.vector(RoundsKeyword,RecordsKeyword),VecVar.getRawRoot());
        // This appends the new round's zero row, which the round rules then add to.
        Object withRecord = updateIn.invoke(withRecords,RT.vector(RoundsKeyword,RecordsKeyword),ConjVar.getRawRoot(),zeros);
        OrDefaultValue defaultTotal = new OrDefaultValue();
        defaultTotal.Fallback = zeros;
        // An existing total is kept so that points keep accumulating across rounds; only a missing
        // total starts as zeros.
        Object prepared = updateIn.invoke(withRecord,RT.vector(RoundsKeyword,TotalKeyword),defaultTotal);
        DeferredScoreCall apply = new DeferredScoreCall();
        apply.FirstArg = subScore;
        apply.SecondArg = summary;
        // Each function in Seed is called as (f score subScore summary), starting from the
        // prepared score.
        return ((IFn)(ReduceVar.getRawRoot())).invoke(apply,prepared,Seed);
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
    /// <summary>
    /// Forwards its single argument to invokeTyped.
    /// </summary>
    public override Object invoke(Object options) {
        return invokeTyped(options);
    }
    public override bool HasArity(int n) {
        if (n==1) return true;
        return false;
    }
}
