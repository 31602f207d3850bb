/*
 * Tests whether a follower's cards satisfy a tree describing the cards they must play. Each node's
 * :cards are required, and an optional :possible map limits how many extra cards may be chosen and
 * from which pool. The follower's cards are split by group-by through a MustCardClassifier built
 * from the required-card set, and the groups are read back under :must-cards and :other-cards. The
 * node's :children are then passed to some together with a TreeFunctionBinder holding this
 * function and the leftover cards, and the node passes when that yields a truthy value.
 */
using System;
using clojure.lang;
using Magic;

public class MatchTreeFn : clojure.lang.AFunction {
    internal static Keyword KeyChildren = clojure.lang.Keyword.intern(null, "children");
    internal static Keyword KeyStartLine = clojure.lang.Keyword.intern(null, "start-line");
    internal static Keyword KeySourceSpan = clojure.lang.Keyword.intern(null, "source-span");
    internal static Keyword KeyEndColumn = clojure.lang.Keyword.intern(null, "end-column");
    internal static Keyword KeyColumn = clojure.lang.Keyword.intern(null, "column");
    internal static Keyword KeyLine = clojure.lang.Keyword.intern(null, "line");
    internal static Keyword KeyMustCards = clojure.lang.Keyword.intern(null, "must-cards");
    internal static Keyword KeyCards = clojure.lang.Keyword.intern(null, "cards");
    internal static Keyword KeyEndLine = clojure.lang.Keyword.intern(null, "end-line");
    internal static Keyword KeyCardsPool = clojure.lang.Keyword.intern(null, "cards-pool");
    internal static Keyword KeyStartColumn = clojure.lang.Keyword.intern(null, "start-column");
    internal static Keyword KeyOtherCards = clojure.lang.Keyword.intern(null, "other-cards");
    internal static Keyword KeyPossible = clojure.lang.Keyword.intern(null, "possible");
    internal static Keyword KeySelectCount = clojure.lang.Keyword.intern(null, "select-count");
    internal static Var FnGroupBy = RT.var("clojure.core", "group-by");
    internal static Var FnSet = RT.var("clojure.core", "set");
    internal static Var FnContains = RT.var("clojure.core", "contains?");
    internal static Var FnNot = RT.var("clojure.core", "not");
    internal static Var FnRemove = RT.var("clojure.core", "remove");
    internal static Var FnSome = RT.var("clojure.core", "some");
    internal static Var FnSeq = RT.var("clojure.core", "seq");
    internal static Var FnCount = RT.var("clojure.core", "count");
    internal static Var FnEvery = RT.var("clojure.core", "every?");
    internal static Var FnEquals = RT.var("clojure.core", "=");
    internal static Var FnIsSeq = RT.var("clojure.core", "seq?");
    internal static Var FnIsEmpty = RT.var("clojure.core", "empty?");
    public MatchTreeFn() {}
    public override Object invoke(Object tree, Object follower_cards) {
        var m = tree;
        var tree_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(m);
        var tree_map = (tree_is_seq is bool ? (bool)tree_is_seq : (object)null != tree_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)m)) : m;
        var required_cards = RT.get(tree_map, KeyCards);
        var children = RT.get(tree_map, KeyChildren);
        var possible = RT.get(tree_map, KeyPossible);
        var required_set = ((IFn)FnSet.getRawRoot()).invoke(required_cards);
        // group-by returns a map from each classifier result to a vector of the follower cards
        // that produced it. The classifier carries the required set and a metadata map of source
        // positions.
        var group = ((IFn)FnGroupBy.getRawRoot()).invoke(((IObj)new MustCardClassifier { MustCardSet = required_set }).withMeta((APersistentMap)RT.mapUniqueKeys(KeyLine, 470, KeyColumn, 20, KeySourceSpan, (APersistentMap)RT.mapUniqueKeys(KeyStartLine, 470, KeyStartColumn, 20, KeyEndLine, 471, KeyEndColumn, 58))), follower_cards);
        var group_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(group);
        var group_map = (group_is_seq is bool ? (bool)group_is_seq : (object)null != group_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)group)) : group;
        var matched_set = RT.get(group_map, KeyMustCards);
        var other_cards = RT.get(group_map, KeyOtherCards);
        // All required cards count as present when the :must-cards group holds as many cards as
        // the node's :cards. For example, required [A B] and follower cards [A B C] give 2 = 2 if
        // A and B fall into that group. A mismatch returns False at once.
        var match_cards_all_matched = RT.count(required_cards) == RT.count(matched_set);
        Object result;
        if (!match_cards_all_matched) {
            var all_matched_value = match_cards_all_matched ? (object)Constants.True : (object)Constants.False;
            result = all_matched_value;
        } else {
            var possible_value = possible;
            Object possible_result;
            Object possible_check;
            // A nil or false :possible sets no extra limit and counts as matched.
            if (!(possible_value is bool ? (bool)possible_value : (object)null != possible_value)) {
                possible_result = Constants.True;
            } else {
                var map = possible_value;
                var possible_is_seq = ((IFn)FnIsSeq.getRawRoot()).invoke(map);
                var possible_map = (possible_is_seq is bool ? (bool)possible_is_seq : (object)null != possible_is_seq) ? PersistentHashMap.create((ISeq)((IFn)FnSeq.getRawRoot()).invoke((ISeq)map)) : map;
                var cards_pool = RT.get(possible_map, KeyCardsPool);
                var select_count = RT.get(possible_map, KeySelectCount);
                // The follower cards outside the required set must number exactly :select-count.
                // For example, follower cards [A B C D] against the required set {A B} leave 2, so
                // a :select-count of 2 passes.
                var select_count_matched = ((IFn)FnEquals.getRawRoot()).invoke(RT.count(((IFn)FnRemove.getRawRoot()).invoke(required_set, follower_cards)), select_count);
                if (!(select_count_matched is bool ? (bool)select_count_matched : (object)null != select_count_matched)) {
                    possible_check = select_count_matched;
                } else {
                    // Every card in the :other-cards group must also be in :cards-pool, since the
                    // set is used as a membership test. every? over a nil group is true.
                    var others_in_pool = ((IFn)FnEvery.getRawRoot())
                        .invoke(((IFn)FnSet.getRawRoot()).invoke(cards_pool), other_cards);
                    possible_check = (others_in_pool is bool ? (bool)others_in_pool : (object)null != others_in_pool) ? (object)Constants.True : (object)Constants.False;
                }
                possible_result = possible_check;
            }
            var possible_matched = possible_result;
            Object children_value;
            if (!(possible_matched is bool ? (bool)possible_matched : (object)null != possible_matched)) {
                children_value = possible_matched;
            } else {
                // A node with nil or empty :children matches once the checks above pass.
                var no_children = ((IFn)FnIsEmpty.getRawRoot()).invoke(children);
                bool children_matched;
                if (no_children is bool ? (bool)no_children : (object)null != no_children) {
                    children_matched = true;
                } else {
                    var child_group = ((IFn)FnSome.getRawRoot())
                        .invoke(((IObj)new TreeFunctionBinder { TargetFunction = this, BoundArgument = other_cards }).withMeta((APersistentMap)RT.mapUniqueKeys(KeyLine, 479, KeyColumn, 28, KeySourceSpan, (APersistentMap)RT.mapUniqueKeys(KeyStartLine, 479, KeyStartColumn, 28, KeyEndLine, 479, KeyEndColumn, 69))), children);
                    children_matched = RT.booleanCast(child_group);
                }
                children_value = children_matched ? (object)Constants.True : (object)Constants.False;
            }
            result = children_value;
        }
        return result;
    }
    /// <summary>
    /// Accepts only two arguments: the tree and the follower's cards.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 2) {
            return false;
        }
        return true;
    }
}
