/*
 * Checks whether a follower's played cards break a priority rule when answering the round leader's
 * cards. It returns nil when the play is accepted, or a keyword naming the breach. Both arguments
 * are first turned into maps, and the leader's cards are looked up from the current round. The
 * check runs only when the player is not first in the round, the leader's play counts as a throw,
 * and the player's hand holds no unknown cards. The outcome then depends on how many cards of the
 * leader's first suit the player holds compared with the size of the leader's play.
 */
using System;
using clojure.lang;
using Magic;

public class FollowThrowNotPriorityFn : clojure.lang.AFunction {
    /// <summary>
    /// Keywords and vars are resolved once, when the class is loaded. Each var is read through
    /// getRawRoot on every call, so a later change to a var's root changes later results.
    /// </summary>
    internal static Keyword KeySameSuitNotPriority = clojure.lang.Keyword.intern(null, "same-suit-not-priority");
    internal static Keyword KeyThrowNotPriority = clojure.lang.Keyword.intern(null, "throw-not-priority");
    internal static Keyword KeyPos = clojure.lang.Keyword.intern(null, "pos");
    internal static Keyword KeyCurrentRound = clojure.lang.Keyword.intern(null, "current-round");
    internal static Keyword KeyPlayerCards = clojure.lang.Keyword.intern(null, "player-cards");
    internal static Keyword KeyCards = clojure.lang.Keyword.intern(null, "cards");
    internal static Keyword KeyPlayersNum = clojure.lang.Keyword.intern(null, "players-num");
    internal static Var FnThrowTree = RT.var("nornerio.eqw.core", "throw-tree");
    internal static Var FnSet = RT.var("clojure.core", "set");
    internal static Var FnSuitCards = RT.var("nornerio.eqw.core", "suit-cards");
    internal static Var FnFirst = RT.var("clojure.core", "first");
    internal static Var FnMatchTree = RT.var("nornerio.eqw.playing", "match-tree?");
    internal static Var FnThrowCards = RT.var("nornerio.eqw.playing", "throw-cards?");
    internal static Var FnLeaderMove = RT.var("nornerio.eqw.playing", "leader-move");
    internal static Var FnHasUnknownCards = RT.var("nornerio.eqw.core", "has-unknown-cards?");
    internal static Var FnNot = RT.var("clojure.core", "not");
    internal static Var FnSeq = RT.var("clojure.core", "seq");
    internal static Var FnFirstInRound = RT.var("nornerio.eqw.playing", "first-in-round?");
    internal static Var FnFilter = RT.var("clojure.core", "filter");
    internal static Var FnAppearSuit = RT.var("nornerio.eqw.core", "appear-suit");
    internal static Var FnCount = RT.var("clojure.core", "count");
    internal static Var FnIsSeq = RT.var("clojure.core", "seq?");
    internal static Var FnLess = RT.var("clojure.core", "<");
    public FollowThrowNotPriorityFn() {}
    public override Object invoke(Object state_arg, Object move_arg) {
        var state_value = state_arg;
        var state_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(state_value);
        // A seq argument, such as a list of alternating keys and values, is turned into a hash
        // map; any other value is used as it is. Truthiness here and below follows Clojure: only
        // false and nil count as false.
        var state = (state_is_seq is bool ? (bool)state_is_seq : (object)null != state_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)state_value)) : state_value;
        var current_round = RT.get(state, KeyCurrentRound);
        var player_cards = RT.get(state, KeyPlayerCards);
        var players_num = RT.get(state, KeyPlayersNum);
        Object move_value = move_arg;
        var move_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(move_value);
        var move = (move_is_seq is bool ? (bool)move_is_seq : (object)null != move_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)move_value)) : move_value;
        var pos = RT.get(move, KeyPos);
        var cards = RT.get(move, KeyCards);
        var first_in_round = ((IFn)FnFirstInRound.getRawRoot()).invoke(current_round, players_num);
        Object result;
        if (!(first_in_round is bool ? (bool)first_in_round : (object)null != first_in_round)) {
            // The leader's move for the current round is looked up and its :cards value is taken,
            // so must_follow_tree is the leader's card collection.
            var must_follow_tree = ((IFn)KeyCards).invoke(((IFn)FnLeaderMove.getRawRoot()).invoke(current_round));
            var must_follow_tree_cards_num = RT.count(must_follow_tree);
            var my_cards = RT.get(player_cards, pos);
            var is_throw = ((IFn)FnThrowCards.getRawRoot()).invoke(state, must_follow_tree);
            Object should_check;
            // When the leader's play is not a throw, should_check keeps that falsey value and the
            // method returns nil.
            if (!(is_throw is bool ? (bool)is_throw : (object)null != is_throw)) {
                should_check = is_throw;
            } else {
                var has_unknown = ((IFn)FnHasUnknownCards.getRawRoot()).invoke(my_cards);
                // A throw is checked only against a hand with no unknown cards; if any card is
                // unknown, should_check is False and the result is nil.
                should_check = !(has_unknown is bool ? (bool)has_unknown : (object)null != has_unknown) ? (object)Constants.True : (object)Constants.False;
            }
            if (!(should_check is bool ? (bool)should_check : (object)null != should_check)) {
                result = null;
            } else {
                var first_suit = ((IFn)FnAppearSuit.getRawRoot())
                    .invoke(state, ((IFn)FnFirst.getRawRoot()).invoke(must_follow_tree));
                var my_not_exist_cards = ((IFn)FnSuitCards.getRawRoot())
                    .invoke(state, my_cards, first_suit);
                var my_not_exist_cards_num = RT.count(my_not_exist_cards);
                // Branches on whether the player holds more cards of the led suit than the leader
                // played. For example, 4 held against a 3-card play takes the tree branch, while 3
                // or fewer take the count branch.
                if (!Numbers.lte(my_not_exist_cards_num, must_follow_tree_cards_num)) {
                    var record = ((IFn)FnThrowTree.getRawRoot())
                        .invoke(state, must_follow_tree, my_not_exist_cards);
                    var tree_matched = ((IFn)FnMatchTree.getRawRoot())
                        .invoke(record, cards);
                    // A throw-tree record is built from the leader's cards and the player's suit
                    // cards. If the played cards match it, the play is accepted; otherwise
                    // :throw-not-priority is returned.
                    result = (tree_matched is bool ? (bool)tree_matched : (object)null != tree_matched) ? null : KeyThrowNotPriority;
                } else {
                    // With no more suit cards than the leader played, every one of them has to
                    // appear in the play. For example, holding 2 suit cards and playing only 1 of
                    // them gives 1 < 2 and :same-suit-not-priority.
                    result = RT.count(((IFn)FnFilter.getRawRoot())
                        .invoke(((IFn)FnSet.getRawRoot())
                        .invoke(my_not_exist_cards), cards)) < my_not_exist_cards_num ? KeySameSuitNotPriority : null;
                }
            }
        } else {
            result = null; 
        }
        return result;
    }
    /// <summary>
    /// Reports support only for two arguments, matching the invoke overload.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
