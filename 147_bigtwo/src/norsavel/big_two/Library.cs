/// <summary>
/// Computes Big Two scores by registering rule handlers on two multimethods looked up by var.
/// single-rule-points is called per player as (rule score histories pos). final-rule-points is
/// called once for the table as (rule score histories) and returns one number per player.
/// Initialize runs the setup steps in a fixed sequence, and each Register call casts its var's root
/// to MultiFn, so those vars must already hold multimethods when it runs. AccumulatedRulePoints
/// reduces one rule over every player index, and RecordRoundScore folds each player's points into
/// the :rounds and :last-round-detail parts of the score map. Every handler computes its points
/// from the score as it stood before the rule was applied.
/// </summary>
public static class ScoreBootstrap {
    public static void Initialize() {
        norsavel.big_two_expr_3.eval();
        norsavel.big_two.score_expr_0.eval();
        norsavel.big_two.score_expr_1.Register();
        norsavel.big_two.score_expr_2.Register();
        norsavel.big_two.score_expr_3.Register();
        norsavel.big_two.score_expr_4.eval();
        norsavel.big_two.score_expr_5.Register();
        norsavel.big_two.score_expr_6.Register();
        norsavel.big_two.score_expr_7.Register();
        norsavel.big_two.score_expr_8.eval();
        norsavel.big_two.score_expr_9.eval();
        norsavel.big_two.score_expr_10.eval();
        norsavel.big_two.score_expr_11.eval();
    }
}
/// <summary>
/// Runs (refer 'clojure.core) so the core functions can be named without qualification in the
/// namespace that is current when this is invoked.
/// </summary>
public class CoreReferFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    /// <summary>
    /// Resolves the refer var once per class; invoke reads its root on every call, so a later
    /// redefinition of refer is still used.
    /// </summary>
    static CoreReferFn() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    }
    public CoreReferFn() {}
    public override object invoke() {
        // An empty binding frame is pushed so any thread bindings made during refer stay scoped to
        // this call; popping it in finally keeps the thread's binding stack balanced even when
        // refer throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            return null;
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only the zero-argument call is reported as supported; any other count answers false.
    /// </summary>
    public override bool HasArity(int i) {
        if (((i == 0)) == false) {
            return false;
        }
        return true;
    }
}
public class StmOperations : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    /// <summary>
    /// Each var is resolved once here, and invoke goes through getRawRoot, so it always calls the
    /// var's current root function.
    /// </summary>
    static StmOperations() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public StmOperations() {}
    public override object invoke() {
        // *loaded-libs* is fetched as a var and dereferenced to get its ref, which commute then
        // updates with conj; commute only works inside an STM transaction, and conj onto a set
        // leaves it unchanged when the symbol is already there.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.big-two.score"));
    }
    public override bool HasArity(int i) {
        if (((i == 0)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Dispatch function shaped for the four-argument single-rule-points call: it ignores score,
/// histories and pos and returns (:type rule), so a rule map such as {:type :remain} selects the
/// :remain handler.
/// </summary>
public class RuleTypeSelector : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TypeKeyword;
    static RuleTypeSelector() {
        TypeKeyword = clojure.lang.Keyword.intern(null, "type");
    }
    public RuleTypeSelector() {}
    /// <summary>
    /// A rule without :type yields nil as the dispatch value.
    /// </summary>
    public override object invoke(object rule, object score, object histories, object pos) {
        return ((clojure.lang.IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int i) {
        if (((i == 4)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Predicate for clojure.core/some over a rule's :opts, where each entry has the shape [[low high]
/// multiplier]; it returns the multiplier when Value lies in the range and nil otherwise, so some
/// yields the first matching multiplier.
/// </summary>
public class ClampedScoreRule : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var LessOrEqualVar;
    /// <summary>
    /// The number being tested against each range; the caller must set it before the instance is
    /// passed to some.
    /// </summary>
    internal object Value;
    static ClampedScoreRule() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        LessOrEqualVar = clojure.lang.RT.var("clojure.core", "<=");
    }
    public ClampedScoreRule() {}
    public override object invoke(object entry) {
        // last_history here is the entry's [low high] pair; nth with a nil default gives nil for a
        // missing element instead of throwing.
        object last_history = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        // last_point is the range's low bound and current_point its high bound.
        object last_point = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(last_history, 0L, null);
        object current_point = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(last_history, 1L, null);
        // pos is the entry's multiplier, which is what a match returns.
        object pos = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // A nil or false bound counts as open and is replaced by -10000 or 10000, then (<= low
        // Value high) is checked, bounds inclusive. Example: with opts [[[nil 3] 1] [[4 9] 2]] and
        // Value 7, the first entry tests -10000 <= 7 <= 3, which is false; the second tests 4 <= 7
        // <= 9 and yields 2.
        object in_range = ((clojure.lang.IFn)LessOrEqualVar.getRawRoot()).invoke((last_point is bool ? (bool)last_point : last_point != null) ? last_point : -10000L, this.Value, (current_point is bool ? (bool)current_point : current_point != null) ? current_point : 10000L);
        // The cast-and-null test mirrors Clojure truthiness, where only nil and false are false.
        return (in_range is bool ? (bool)in_range : in_range != null) ? pos : null;
    }
    public override bool HasArity(int i) {
        if (((i == 1)) == false) {
            return false;
        }
        return true;
    }
}
public class RemainCardsRule : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword RemainCardsCount;
    internal static clojure.lang.Keyword Opts;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var LessOrEqualVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var MultiplyVar;
    static RemainCardsRule() {
        StartLine = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(null, "source-span");
        EndColumn = clojure.lang.Keyword.intern(null, "end-column");
        Column = clojure.lang.Keyword.intern(null, "column");
        Line = clojure.lang.Keyword.intern(null, "line");
        RemainCardsCount = clojure.lang.Keyword.intern(null, "remain-cards-count");
        Opts = clojure.lang.Keyword.intern(null, "opts");
        EndLine = clojure.lang.Keyword.intern(null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(null, "start-column");
        Players = clojure.lang.Keyword.intern(null, "players");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        LessOrEqualVar = clojure.lang.RT.var("clojure.core", "<=");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        MultiplyVar = clojure.lang.RT.var("clojure.core", "*");
    }
    public RemainCardsRule() {}
    /// <summary>
    /// The cards left in the player's hand times the multiplier of the first :opts range [[low
    /// high] multiplier] holding that count (a nil bound is open).
    /// </summary>
    public override object invoke(object rule, object score, object histories, object pos) {
        // A rule given as a seq of alternating keys and values is turned into a hash map, as
        // Clojure map destructuring does; a map rule is used as it is.
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rule);
        object rule_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rule)) : rule;
        // For this rule :opts is a sequence of [[low high] multiplier] entries tested by
        // ClampedScoreRule.
        object opts = clojure.lang.RT.get(rule_map, Opts);
        // :players is indexed by pos, so pos must be a valid index or key there; a missing count
        // reads as nil.
        object remain = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(histories, clojure.lang.RT.vector(Players, pos, RemainCardsCount));
        ClampedScoreRule inRange = new ClampedScoreRule();
        // A nil count is treated as 0 for the range test, and a fresh predicate is built per call
        // so Value is never shared.
        inRange.Value = remain ?? 0L;
        // some walks the entries in order and stops at the first range holding the count, so
        // overlapping ranges are resolved by their position in :opts.
        object multiplier = ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(inRange, opts);
        // With no matching range the multiplier becomes 0 and the result is 0. Example: 7 cards
        // left, matched by [[4 9] 2], gives 7 * 2 = 14.
        return ((clojure.lang.IFn)MultiplyVar.getRawRoot()).invoke(remain ?? 0L, multiplier ?? 0L);
    }
    public override bool HasArity(int i) {
        if (((i == 4)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    /// <summary>
    /// Adds RemainCardsRule as the :remain method of single-rule-points.
    /// </summary>
    public static class score_expr_1 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "remain"), new RemainCardsRule());
        }
    }
}
/// <summary>
/// Per-player points for a penalty card: the rule's :opts value is returned as the points when the
/// player's :penalty-card? flag is truthy, and 0 otherwise.
/// </summary>
public class PenaltyCardRule : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PenaltyCardFlag;
    internal static clojure.lang.Keyword Opts;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;
    static PenaltyCardRule() {
        PenaltyCardFlag = clojure.lang.Keyword.intern(null, "penalty-card?");
        Opts = clojure.lang.Keyword.intern(null, "opts");
        Players = clojure.lang.Keyword.intern(null, "players");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public PenaltyCardRule() {}
    public override object invoke(object rule, object score, object histories, object pos) {
        // A seq rule is turned into a map here the same way as in RemainCardsRule.
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rule);
        object rule_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(rule)) : rule;
        object opts = clojure.lang.RT.get(rule_map, Opts);
        // Reads histories at [:players pos :penalty-card?]; a missing flag is nil and counts as
        // false.
        object has_penalty_card = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(histories, clojure.lang.RT.vector(Players, pos, PenaltyCardFlag));
        // :opts is returned unchanged, so here it is expected to be a number. Example: {:type
        // :penalty-card :opts 10} gives 10 to a flagged player and 0 to everyone else.
        return (has_penalty_card is bool ? (bool)has_penalty_card : has_penalty_card != null) ? opts : 0L;
    }
    public override bool HasArity(int i) {
        if (((i == 4)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    public static class score_expr_2 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "penalty-card"), new PenaltyCardRule());
        }
    }
}
/// <summary>
/// Shifts the last round's results onto a player flagged :penalty-single?: when any player carries
/// that flag, the flagged player is charged the sum of the other players' totals and every other
/// player gets back the negation of its own total.
/// </summary>
public class PenaltySingleRule : clojure.lang.AFunction {
    internal static clojure.lang.Keyword LastRoundDetail;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword PenaltySingleFlag;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var TrueVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var GetInVar;
    static PenaltySingleRule() {
        LastRoundDetail = clojure.lang.Keyword.intern(null, "last-round-detail");
        Total = clojure.lang.Keyword.intern(null, "total");
        PenaltySingleFlag = clojure.lang.Keyword.intern(null, "penalty-single?");
        Players = clojure.lang.Keyword.intern(null, "players");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        TrueVar = clojure.lang.RT.var("clojure.core", "true?");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    public PenaltySingleRule() {}
    public override object invoke(object rule, object score, object histories, object pos) {
        // This player's flag is tested for truthiness further down.
        object is_pen = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(histories, clojure.lang.RT.vector(Players, pos, PenaltySingleFlag));
        // Unlike is_pen, only a literal true counts here: some over true? stops at the first
        // player whose :penalty-single? is exactly true.
        object any_penalty = ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(TrueVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(PenaltySingleFlag, ((clojure.lang.IFn)Players).invoke(histories)));
        object result;
        // When no player has the flag set to true, every player scores 0 from this rule.
        if (!(any_penalty is bool ? (bool)any_penalty : any_penalty != null)) {
            result = 0L;
        } else {
            // Reads this player's :total from :last-round-detail in the score passed in. Within
            // AccumulatedRulePoints that score is the snapshot from before this rule was applied,
            // so every player sees the same totals.
            object own_total = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, clojure.lang.RT.vector(LastRoundDetail, pos, Total));
            // Example with last-round totals [-5 10 -3 -2] and player 1 flagged: the sum is 0, so
            // player 1 gets 0 - 10 = -10, and players 0, 2 and 3 get 5, 3 and 2. The points always
            // sum to zero.
            result = (is_pen is bool ? (bool)is_pen : is_pen != null) ? ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(PlusVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(Total, ((clojure.lang.IFn)LastRoundDetail).invoke(score))), own_total) : ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(own_total);
        }
        return result;
    }
    public override bool HasArity(int i) {
        if (((i == 4)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    public static class score_expr_3 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "penalty-single"), new PenaltySingleRule());
        }
    }
}
/// <summary>
/// Dispatch function shaped for the three-argument final-rule-points call; it returns (:type rule)
/// and ignores score and histories.
/// </summary>
public class RuleTypeDispatch : clojure.lang.AFunction {
    internal static clojure.lang.Keyword TypeKeyword;
    static RuleTypeDispatch() {
        TypeKeyword = clojure.lang.Keyword.intern(null, "type");
    }
    public RuleTypeDispatch() {}
    public override object invoke(object rule, object score, object histories) {
        return ((clojure.lang.IFn)TypeKeyword).invoke(rule);
    }
    public override bool HasArity(int i) {
        if (((i == 3)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Maps one round total t to t * Scale - sum; BeatEachOtherPoints sets Scale to the player count
/// and sum to the total of all round totals.
/// </summary>
public class ScaledDifference : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var MultiplyVar;
    /// <summary>
    /// Player count, as taken from RT.count of the totals.
    /// </summary>
    internal int Scale;
    /// <summary>
    /// Sum of every player's round total, computed once before mapping.
    /// </summary>
    internal object sum;
    static ScaledDifference() {
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        MultiplyVar = clojure.lang.RT.var("clojure.core", "*");
    }
    public ScaledDifference() {}
    public override object invoke(object point) {
        // Example: with Scale 3 and sum 7, a total of 5 maps to 15 - 7 = 8.
        return ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(((clojure.lang.IFn)MultiplyVar.getRawRoot()).invoke(point, this.Scale), this.sum);
    }
    public override bool HasArity(int i) {
        if (((i == 1)) == false) {
            return false;
        }
        return true;
    }
}
public class BeatEachOtherPoints : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var MultiplyVar;
    static BeatEachOtherPoints() {
        StartLine = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(null, "source-span");
        EndColumn = clojure.lang.Keyword.intern(null, "end-column");
        Column = clojure.lang.Keyword.intern(null, "column");
        Total = clojure.lang.Keyword.intern(null, "total");
        Line = clojure.lang.Keyword.intern(null, "line");
        EndLine = clojure.lang.Keyword.intern(null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(null, "start-column");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        MapVar = clojure.lang.RT.var("clojure.core", "mapv");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        MultiplyVar = clojure.lang.RT.var("clojure.core", "*");
    }
    public BeatEachOtherPoints() {}
    /// <summary>
    /// Every player settles with every other one: n times its round total less the sum of all
    /// totals.
    /// </summary>
    public override object invoke(object rule, object score, object histories) {
        // Reads the vector of per-player round totals at [:rounds :total] in the score.
        object totals = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, clojure.lang.RT.vector(Rounds, Total));
        ScaledDifference diff = new ScaledDifference();
        // Each player is compared with all n players, including itself, so n * t - sum equals the
        // sum of t - other over every other player.
        diff.Scale = clojure.lang.RT.count(totals);
        // apply + over a nil or empty totals gives 0.
        diff.sum = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(PlusVar.getRawRoot(), totals);
        // Example: totals [5 2 0] give n 3 and sum 7, hence [8 -1 -7]. The results always sum to
        // zero, and mapv returns a vector.
        return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(diff, totals);
    }
    public override bool HasArity(int i) {
        if (((i == 3)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    /// <summary>
    /// Adds BeatEachOtherPoints as the :beat-each-other method of final-rule-points.
    /// </summary>
    public static class score_expr_5 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "final-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "beat-each-other"), new BeatEachOtherPoints());
        }
    }
}
/// <summary>
/// Predicate over the [index role] pairs built by RoundRoleEntry; it is true when the pair's last
/// element equals :winner.
/// </summary>
public class IsWinnerPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Keyword Winner;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var EqualsVar;
    static IsWinnerPredicate() {
        Winner = clojure.lang.Keyword.intern(null, "winner");
        LastVar = clojure.lang.RT.var("clojure.core", "last");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public IsWinnerPredicate() {}
    public override object invoke(object entry) {
        return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(Winner, ((clojure.lang.IFn)LastVar.getRawRoot()).invoke(entry));
    }
    public override bool HasArity(int i) {
        if (((i == 1)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// map-indexed callback that pairs a player's index with that player's :round-role.
/// </summary>
public class RoundRoleEntry : clojure.lang.AFunction {
    internal static clojure.lang.Keyword RoundRole;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static RoundRoleEntry() {
        RoundRole = clojure.lang.Keyword.intern(null, "round-role");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public RoundRoleEntry() {}
    public override clojure.lang.APersistentVector invokeTyped(object index, object record) {
        object is_seq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(record);
        // Player records given as seqs of keys and values are turned into maps first, as with the
        // rules.
        object record_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(record)) : record;
        object round_role = clojure.lang.RT.get(record_map, RoundRole);
        // A player without :round-role gives [index nil], which never matches :winner.
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(index, round_role);
    }
    /// <summary>
    /// The untyped call forwards to invokeTyped so both entry points return the same pair.
    /// </summary>
    public override object invoke(object index, object record) {
        return this.invokeTyped(index, record);
    }
    public override bool HasArity(int i) {
        if (((i == 2)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Two-argument callback that builds the pair [index point] without changing either value.
/// </summary>
public class PairVector : clojure.lang.AFunction {
    public PairVector() {}
    public override clojure.lang.APersistentVector invokeTyped(object index, object point) {
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(index, point);
    }
    public override object invoke(object index, object point) {
        return this.invokeTyped(index, point);
    }
    public override bool HasArity(int i) {
        if (((i == 2)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// One-argument function returning Minuend - value; WinnerBeatOthersPoints uses it to measure each
/// total's gap below the winner's.
/// </summary>
public class SubtractFromFn : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    internal object Minuend;
    static SubtractFromFn() {
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
    }
    public SubtractFromFn() {}
    public override object invoke(object value) {
        return ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(this.Minuend, value);
    }
    public override bool HasArity(int i) {
        if (((i == 1)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// map-indexed callback: the player whose index equals Expected gets MatchValue, and every other
/// player gets its own total less Offset.
/// </summary>
public class ConditionalPointRule : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var EqualsVar;
    internal object Expected;
    internal object MatchValue;
    internal object Offset;
    static ConditionalPointRule() {
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public ConditionalPointRule() {}
    public override object invoke(object index, object point) {
        object matches = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(index, this.Expected);
        // Equality uses clojure.core/=, so a nil Expected never matches a numeric index.
        return (matches is bool ? (bool)matches : matches != null) ? this.MatchValue : ((clojure.lang.IFn)MinusVar.getRawRoot()).invoke(point, this.Offset);
    }
    public override bool HasArity(int i) {
        if (((i == 2)) == false) {
            return false;
        }
        return true;
    }
}
public class WinnerBeatOthersPoints : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword Winner;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Records;
    internal static clojure.lang.Keyword RoundRole;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var FfirstVar;
    internal static clojure.lang.Var GreaterVar;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var VecVar;
    internal static clojure.lang.Var MapIndexedVar;
    static WinnerBeatOthersPoints() {
        StartLine = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(null, "source-span");
        Winner = clojure.lang.Keyword.intern(null, "winner");
        EndColumn = clojure.lang.Keyword.intern(null, "end-column");
        Column = clojure.lang.Keyword.intern(null, "column");
        Records = clojure.lang.Keyword.intern(null, "records");
        RoundRole = clojure.lang.Keyword.intern(null, "round-role");
        Total = clojure.lang.Keyword.intern(null, "total");
        Line = clojure.lang.Keyword.intern(null, "line");
        EndLine = clojure.lang.Keyword.intern(null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(null, "start-column");
        Players = clojure.lang.Keyword.intern(null, "players");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        SecondVar = clojure.lang.RT.var("clojure.core", "second");
        FfirstVar = clojure.lang.RT.var("clojure.core", "ffirst");
        GreaterVar = clojure.lang.RT.var("clojure.core", ">");
        LastVar = clojure.lang.RT.var("clojure.core", "last");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        MapIndexedVar = clojure.lang.RT.var("clojure.core", "map-indexed");
    }
    public WinnerBeatOthersPoints() {}
    /// <summary>
    /// Only the winner settles: each other player pays the gap between its round total and the
    /// winner's, and the winner gets the sum of those gaps.
    /// </summary>
    public override object invoke(object rule, object score, object histories) {
        // Round totals per player, indexed the same way as :players.
        object totals = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, clojure.lang.RT.vector(Rounds, Total));
        // ffirst of the filtered [index role] pairs is the index of the first player whose
        // :round-role is :winner, or nil when there is none.
        object winner = ((clojure.lang.IFn)FfirstVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new IsWinnerPredicate(), ((clojure.lang.IFn)MapIndexedVar.getRawRoot()).invoke(new RoundRoleEntry(), ((clojure.lang.IFn)Players).invoke(histories))));
        // Without a winner the index falls back to 0, so player 0's total is used as the
        // reference; since nil then matches no index, every player, including player 0, gets its
        // total minus that reference.
        object own = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(totals, winner ?? 0L);
        SubtractFromFn gap = new SubtractFromFn();
        gap.Minuend = own;
        ConditionalPointRule points = new ConditionalPointRule();
        points.Expected = winner;
        // The gap map also visits the winner's own total, which adds 0. Example: totals [10 4 -3
        // 7] with winner 0 give gaps 0, 6, 13 and 3, so the winner receives 22.
        points.MatchValue = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(PlusVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(gap, totals));
        points.Offset = own;
        // The same example gives [22 -6 -13 -3]: each loser gets its total minus 10, and the
        // result, forced into a vector, sums to zero.
        return ((clojure.lang.IFn)VecVar.getRawRoot()).invoke(((clojure.lang.IFn)MapIndexedVar.getRawRoot()).invoke(points, totals));
    }
    public override bool HasArity(int i) {
        if (((i == 3)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    /// <summary>
    /// Adds WinnerBeatOthersPoints as the :winner-beat-others method of final-rule-points.
    /// </summary>
    public static class score_expr_6 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "final-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "winner-beat-others"), new WinnerBeatOthersPoints());
        }
    }
}
/// <summary>
/// Final points for the :default dispatch value: the round totals at [:rounds :total] are returned
/// unchanged.
/// </summary>
public class DefaultFinalPoints : clojure.lang.AFunction {
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Var GetInVar;
    static DefaultFinalPoints() {
        Total = clojure.lang.Keyword.intern(null, "total");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    public DefaultFinalPoints() {}
    public override object invoke(object rule, object score, object histories) {
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, clojure.lang.RT.vector(Rounds, Total));
    }
    public override bool HasArity(int i) {
        if (((i == 3)) == false) {
            return false;
        }
        return true;
    }
}
namespace norsavel.big_two {
    /// <summary>
    /// Adds DefaultFinalPoints as the :default method of final-rule-points.
    /// </summary>
    public static class score_expr_7 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("norsavel.big-two.score", "final-rule-points").getRawRoot()).addMethod(clojure.lang.Keyword.intern(null, "default"), new DefaultFinalPoints());
        }
    }
}
/// <summary>
/// Reducing function over player indices: it computes one player's points for a rule and writes
/// them into the score being accumulated.
/// </summary>
public class RecordRoundScore : clojure.lang.AFunction {
    internal static clojure.lang.Keyword Records;
    internal static clojure.lang.Keyword LastRoundDetail;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Keyword Detail;
    internal static clojure.lang.Var SingleRulePointsVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var AssocInVar;
    internal static clojure.lang.Var UpdateInVar;
    /// <summary>
    /// rule is passed through to single-rule-points, and type is the key the points are stored
    /// under in the player's detail.
    /// </summary>
    internal object rule;
    /// <summary>
    /// Index holds the score as it was before the reduce began, and single-rule-points is always
    /// given this snapshot rather than the partly updated score.
    /// </summary>
    internal object Index;
    /// <summary>
    /// Hand holds the histories map, passed unchanged to single-rule-points for each player.
    /// </summary>
    internal object Hand;
    /// <summary>
    /// PlayerIndex is the position in [:rounds :records] of the round being written, set by
    /// AccumulatedRulePoints to the last record.
    /// </summary>
    internal int PlayerIndex;
    internal object type;
    static RecordRoundScore() {
        Records = clojure.lang.Keyword.intern(null, "records");
        LastRoundDetail = clojure.lang.Keyword.intern(null, "last-round-detail");
        Total = clojure.lang.Keyword.intern(null, "total");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        Detail = clojure.lang.Keyword.intern(null, "detail");
        SingleRulePointsVar = clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public RecordRoundScore() {}
    /// <summary>
    /// score is the reduce accumulator and pos the player index taken from the range.
    /// </summary>
    public override object invoke(object score, object pos) {
        // The handler is chosen by the rule's :type through single-rule-points and returns a
        // number for this player.
        object score_change = ((clojure.lang.IFn)SingleRulePointsVar.getRawRoot()).invoke(this.rule, this.Index, this.Hand, pos);
        // The same points are added with + at [:rounds :total pos], [:rounds :records PlayerIndex
        // pos] and [:last-round-detail pos :total], so each of those slots must already hold a
        // number. The detail entry for type is then set with assoc-in, so a second rule of the
        // same type overwrites it rather than adding to it.
        return ((clojure.lang.IFn)AssocInVar.getRawRoot()).invoke(((clojure.lang.IFn)UpdateInVar.getRawRoot()).invoke(((clojure.lang.IFn)UpdateInVar.getRawRoot()).invoke(((clojure.lang.IFn)UpdateInVar.getRawRoot()).invoke(score, clojure.lang.RT.vector(Rounds, Total, pos), PlusVar.getRawRoot(), score_change), clojure.lang.RT.vector(Rounds, Records, this.PlayerIndex, pos), PlusVar.getRawRoot(), score_change), clojure.lang.RT.vector(LastRoundDetail, pos, Total), PlusVar.getRawRoot(), score_change), clojure.lang.RT.vector(LastRoundDetail, pos, Detail, this.type), score_change);
    }
    public override bool HasArity(int i) {
        if (((i == 2)) == false) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Applies one rule to every player: a RecordRoundScore is reduced over the player indices,
/// threading the score through each step.
/// </summary>
public class AccumulatedRulePoints : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Records;
    internal static clojure.lang.Keyword LastRoundDetail;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Keyword Detail;
    internal static clojure.lang.Var SingleRulePointsVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var DecVar;
    internal static clojure.lang.Var AssocInVar;
    internal static clojure.lang.Var UpdateInVar;
    internal object rule;
    internal object type;
    static AccumulatedRulePoints() {
        StartLine = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(null, "source-span");
        EndColumn = clojure.lang.Keyword.intern(null, "end-column");
        Column = clojure.lang.Keyword.intern(null, "column");
        Records = clojure.lang.Keyword.intern(null, "records");
        LastRoundDetail = clojure.lang.Keyword.intern(null, "last-round-detail");
        Total = clojure.lang.Keyword.intern(null, "total");
        Line = clojure.lang.Keyword.intern(null, "line");
        EndLine = clojure.lang.Keyword.intern(null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(null, "start-column");
        Players = clojure.lang.Keyword.intern(null, "players");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        Detail = clojure.lang.Keyword.intern(null, "detail");
        SingleRulePointsVar = clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        DecVar = clojure.lang.RT.var("clojure.core", "dec");
        AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public AccumulatedRulePoints() {}
    /// <summary>
    /// Adds the points of `rule` to every player: the round total, the record of the round and the
    /// player's detail of the last round.
    /// </summary>
    public override object invoke(object score, object histories) {
        // rule and type must be set on this instance before it is invoked, because they are copied
        // into the reducer here.
        RecordRoundScore record = new RecordRoundScore();
        record.rule = this.rule;
        record.type = this.type;
        // The reducer keeps the incoming score as the snapshot that every player's points are
        // computed from.
        record.Index = score;
        record.Hand = histories;
        // Targets the last entry of [:rounds :records]. Example: with 3 records the points go to
        // record 2, so the current round's record must already be there.
        record.PlayerIndex = clojure.lang.RT.count(((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "get-in").getRawRoot()).invoke(score, clojure.lang.RT.vector(Rounds, Records))) - 1;
        // Player indices run from 0 to the count of :players minus 1. Example: 4 players give (0 1
        // 2 3).
        object players = ((clojure.lang.IFn)RangeVar.getRawRoot()).invoke(((clojure.lang.IFn)CountVar.getRawRoot()).invoke(((clojure.lang.IFn)Players).invoke(histories)));
        // With no players the range is empty and reduce returns the score unchanged.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(record, score, players);
    }
    public override bool HasArity(int i) {
        if (((i == 2)) == false) {
            return false;
        }
        return true;
    }
}
public partial class TypedRoundSumAggregator : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object> {
    internal static clojure.lang.Keyword StartLine;
    internal static clojure.lang.Keyword SourceSpan;
    internal static clojure.lang.Keyword EndColumn;
    internal static clojure.lang.Keyword TypeKeyword;
    internal static clojure.lang.Keyword Column;
    internal static clojure.lang.Keyword Records;
    internal static clojure.lang.Keyword LastRoundDetail;
    internal static clojure.lang.Keyword Total;
    internal static clojure.lang.Keyword Line;
    internal static clojure.lang.Keyword EndLine;
    internal static clojure.lang.Keyword StartColumn;
    internal static clojure.lang.Keyword Players;
    internal static clojure.lang.Keyword Rounds;
    internal static clojure.lang.Keyword Detail;
    internal static clojure.lang.Var SingleRulePointsVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var PlusVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var DecVar;
    internal static clojure.lang.Var AssocInVar;
    internal static clojure.lang.Var UpdateInVar;
    static TypedRoundSumAggregator() {
        StartLine = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpan = clojure.lang.Keyword.intern(null, "source-span");
        EndColumn = clojure.lang.Keyword.intern(null, "end-column");
        TypeKeyword = clojure.lang.Keyword.intern(null, "type");
        Column = clojure.lang.Keyword.intern(null, "column");
        Records = clojure.lang.Keyword.intern(null, "records");
        LastRoundDetail = clojure.lang.Keyword.intern(null, "last-round-detail");
        Total = clojure.lang.Keyword.intern(null, "total");
        Line = clojure.lang.Keyword.intern(null, "line");
        EndLine = clojure.lang.Keyword.intern(null, "end-line");
        StartColumn = clojure.lang.Keyword.intern(null, "start-column");
        Players = clojure.lang.Keyword.intern(null, "players");
        Rounds = clojure.lang.Keyword.intern(null, "rounds");
        Detail = clojure.lang.Keyword.intern(null, "detail");
        SingleRulePointsVar = clojure.lang.RT.var("norsavel.big-two.score", "single-rule-points");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        PlusVar = clojure.lang.RT.var("clojure.core", "+");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        DecVar = clojure.lang.RT.var("clojure.core", "dec");
        AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public TypedRoundSumAggregator() {}
    /// <summary>
    /// The one-argument call forwards the state to invokeTyped, so both entry points behave the
    /// same.
    /// </summary>
    public override object invoke(object state) {
        return this.invokeTyped(state);
    }
    /// <summary>
    /// Only one-argument calls are reported as supported.
    /// </summary>
    public override bool HasArity(int i) {
        if (((i == 1)) == false) {
            return false;
        }
        return true;
    }
}
