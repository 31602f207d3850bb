/*
 * Decides whether the challengers have lost by too much. It subtracts the boss bid from the
 * challengers' card score and checks whether the difference exceeds the :end-by-lose-score
 * threshold. The state is turned into a map first, and score combines :cards-score with
 * :challenger-scorecards.
 */
using System;
using clojure.lang;

public class LoseTooManyScoreFn : clojure.lang.AFunction {
    internal static Keyword KeyChallengerScorecards = clojure.lang.Keyword.intern(null, "challenger-scorecards");
    internal static Keyword KeyBossBid = clojure.lang.Keyword.intern(null, "boss-bid");
    internal static Keyword KeyEndByLoseScore = clojure.lang.Keyword.intern(null, "end-by-lose-score");
    internal static Keyword KeyCardsScore = clojure.lang.Keyword.intern(null, "cards-score");
    internal static Var FnMinus = RT.var("clojure.core", "-");
    internal static Var FnGreater = RT.var("clojure.core", ">");
    internal static Var FnScore = RT.var("nornerio.eqw.core", "score");
    internal static Var FnSeq = RT.var("clojure.core", "seq");
    internal static Var FnIsSeq = RT.var("clojure.core", "seq?");
    public LoseTooManyScoreFn() {}
    public override Object invoke(Object state_arg) {
        var state_value = state_arg;
        var state_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(state_value);
        var state = (state_is_seq is bool ? (bool)state_is_seq : (object)null != state_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)state_value)) : state_value;
        // The threshold falls back to 200 only when the key is absent from the state.
        var end_by_lose_score = RT.get(state, KeyEndByLoseScore, 200L);
        var cards_score = RT.get(state, KeyCardsScore);
        var challenger_scorecards = RT.get(state, KeyChallengerScorecards);
        var boss_bid = RT.get(state, KeyBossBid);
        var challenger_score = ((IFn)FnScore.getRawRoot()).invoke(cards_score, challenger_scorecards);
        // The comparison is strict. For example, a challenger score of 290 against a bid of 80
        // gives 210 > 200, which is true; a score of 280 gives exactly 200, which is false.
        return ((IFn)FnGreater.getRawRoot()).invoke(((IFn)FnMinus.getRawRoot()).invoke(challenger_score, boss_bid), end_by_lose_score);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
