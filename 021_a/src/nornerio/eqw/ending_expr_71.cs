/// <summary>
/// Produces the one possible move for the :declare-result step of the ending phase: a vector
/// holding a single map with :style. When the state's :boss-give-up? is truthy, the style is the
/// first result of match-game-styles over the state's :styles. Those styles are filtered by
/// :dealer-bid equal to the boss's bid and :dealer-give-up? true. Otherwise score-style picks the
/// style from the state and :total-challenger-score, which defaults to 0. ending_expr_71.eval adds
/// an instance to the ending-possible-moves multimethod under :declare-result.
/// </summary>
public class DeclareResultHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DealerGiveUpKey;
    internal static clojure.lang.Keyword BossGiveUpKey;
    internal static clojure.lang.Keyword DealerBidKey;
    internal static clojure.lang.Keyword BossBidKey;
    internal static clojure.lang.Keyword StyleKey;
    internal static clojure.lang.Keyword TotalChallengerScoreKey;
    internal static clojure.lang.Keyword StylesKey;
    /// <summary>
    /// Vars are stored rather than their values, and getRawRoot is read on every call, so a later
    /// rebinding of match-game-styles or score-style takes effect without rebuilding this handler.
    /// </summary>
    internal static clojure.lang.Var MatchGameStylesVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var ScoreStyleVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static DeclareResultHandler() {
        DealerGiveUpKey = clojure.lang.Keyword.intern((string)null, "dealer-give-up?");
        BossGiveUpKey = clojure.lang.Keyword.intern((string)null, "boss-give-up?");
        DealerBidKey = clojure.lang.Keyword.intern((string)null, "dealer-bid");
        BossBidKey = clojure.lang.Keyword.intern((string)null, "boss-bid");
        StyleKey = clojure.lang.Keyword.intern((string)null, "style");
        TotalChallengerScoreKey = clojure.lang.Keyword.intern((string)null, "total-challenger-score");
        StylesKey = clojure.lang.Keyword.intern((string)null, "styles");
        MatchGameStylesVar = clojure.lang.RT.@var("nornerio.eqw.core", "match-game-styles");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
        ScoreStyleVar = clojure.lang.RT.@var("nornerio.eqw.core", "score-style");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }
    public DeclareResultHandler() {
    }
    public override clojure.lang.APersistentVector invokeTyped(object state, object _pos) {
        // A seq state, such as keyword arguments, becomes a hash map of its alternating keys and
        // values, e.g. (:boss-bid 2 :boss-give-up? true) turns into {:boss-bid 2, :boss-give-up?
        // true}; a map state is used unchanged.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)state))
            : state;
        object bossBid = clojure.lang.RT.@get(stateMap, (object)BossBidKey);
        object bossGiveUp = clojure.lang.RT.@get(stateMap, (object)BossGiveUpKey);
        object totalScore = clojure.lang.RT.@get(stateMap, (object)TotalChallengerScoreKey);
        object style;
        // This follows Clojure truthiness: only null and false take the score branch.
        if (bossGiveUp is bool ? (bool)bossGiveUp : bossGiveUp != null) {
            object styles = ((clojure.lang.IFn)StylesKey).invoke(stateMap);
            object criteria = clojure.lang.RT.mapUniqueKeys(new object[]{DealerBidKey, bossBid, DealerGiveUpKey, Magic.Constants.True});
            object matched = ((clojure.lang.IFn)MatchGameStylesVar.getRawRoot()).invoke(styles, criteria);
            // Only the first matching style is kept; if match-game-styles returns nil or an empty
            // collection, first yields nil and the move carries :style nil.
            style = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(matched);
        } else {
            // A missing or false total becomes 0L, so score-style never receives nil; an existing
            // 0 is kept because 0 is truthy.
            object score = (totalScore is bool ? (bool)totalScore : totalScore != null) ? totalScore : (object)0L;
            style = ((clojure.lang.IFn)ScoreStyleVar.getRawRoot()).invoke(stateMap, score);
        }
        object move = clojure.lang.RT.mapUniqueKeys(new object[]{StyleKey, style});
        return (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{move});
    }
    public override object invoke(object state, object _pos) {
        return invokeTyped(state, _pos);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class ending_expr_71 {
        public static void eval() {
            ((clojure.lang.MultiFn)(object)clojure.lang.RT.@var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod((object)clojure.lang.Keyword.intern((string)null, "declare-result"), (clojure.lang.IFn)new DeclareResultHandler());
        }
    }
    public static class ending_expr_72 {
        public static void eval() {
        }
    }
}
