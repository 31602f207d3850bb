/*
 * Decides whether play has ended, returning the first truthy result of three checks in order. The
 * checks are the :boss-give-up? flag, the lose-too-many-score? var applied to the state, and
 * whether every element of :player-cards is empty. The state is turned into a map first, and each
 * later check runs only when the earlier ones are falsey.
 */
using System;
using clojure.lang;
using Magic;

public class BossGiveUpFn : clojure.lang.AFunction {
    internal static Keyword KeyBossGiveUp = clojure.lang.Keyword.intern(null, "boss-give-up?");
    internal static Keyword KeyPlayerCards = clojure.lang.Keyword.intern(null, "player-cards");
    internal static Var FnSeq = RT.var("clojure.core", "seq");
    internal static Var FnLoseTooManyScore = RT.var("nornerio.eqw.playing", "lose-too-many-score?");
    internal static Var FnEvery = RT.var("clojure.core", "every?");
    internal static Var FnIsSeq = RT.var("clojure.core", "seq?");
    internal static Var FnIsEmpty = RT.var("clojure.core", "empty?");
    public BossGiveUpFn() {}
    public override Object invoke(Object state_arg) {
        var state_value = state_arg;
        var state_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(state_value);
        var state = (state_is_seq is bool ? (bool)state_is_seq : (object)null != state_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)state_value)) : state_value;
        var boss_give_up_ = RT.get(state, KeyBossGiveUp);
        var player_cards = RT.get(state, KeyPlayerCards);
        var gave_up = boss_give_up_;
        Object result;
        if (!(gave_up is bool ? (bool)gave_up : (object)null != gave_up)) {
            var lose_too_many = ((IFn)FnLoseTooManyScore.getRawRoot()).invoke(state);
            Object value;
            if (!(lose_too_many is bool ? (bool)lose_too_many : (object)null != lose_too_many)) {
                // every? is true for an empty or nil collection, so a missing :player-cards also
                // reports the end. Its result is then boxed as True or False.
                var every_cards_is_empty = ((IFn)FnEvery.getRawRoot()).invoke((IFn)FnIsEmpty.getRawRoot(), player_cards);
                value = (every_cards_is_empty is bool ? (bool)every_cards_is_empty : (object)null != every_cards_is_empty) ? (object)Constants.True : (object)Constants.False;
            } else {
                // The truthy result of lose-too-many-score? is returned unchanged, without
                // conversion to a bool.
                value = lose_too_many;
            }
            result = value;
        } else {
            // The flag's own truthy value is returned as it is.
            result = gave_up;
        }
        return result;
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
