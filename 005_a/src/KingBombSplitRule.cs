/// <summary>
/// Decides whether a combination breaks up a hand that holds exactly two r and two b cards. It
/// reads :card-num-cnt from the hand stats and requires both counts to be 2. It then rejects a
/// match typed :king-bomb, and otherwise reports whether the combination's filter cards use any r
/// or b num.
/// </summary>
public class KingBombSplitRule : clojure.lang.AFunction, Magic.Function<bool,object,object,object>
{
internal static clojure.lang.Keyword NumKey;internal static clojure.lang.Keyword RKey;internal static clojure.lang.Keyword KingBombKey;internal static clojure.lang.Keyword FilterKey;internal static clojure.lang.Keyword CombiTypeKey;internal static clojure.lang.Keyword BKey;internal static clojure.lang.Keyword CardNumCountKey;internal static clojure.lang.Keyword CardsCondKey;internal static clojure.lang.Var EqualsFn;internal static clojure.lang.Var SetFn;internal static clojure.lang.Var IsSeqFn;internal static clojure.lang.Var MapFn;internal static clojure.lang.Var SeqFn;internal static clojure.lang.Var NotEqualsFn;
static KingBombSplitRule(){
NumKey = clojure.lang.Keyword.intern((string)null, "num");
RKey = clojure.lang.Keyword.intern((string)null, "r");
KingBombKey = clojure.lang.Keyword.intern((string)null, "king-bomb");
FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
BKey = clojure.lang.Keyword.intern((string)null, "b");
CardNumCountKey = clojure.lang.Keyword.intern((string)null, "card-num-cnt");
CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
EqualsFn = clojure.lang.RT.var("clojure.core", "=");
SetFn = clojure.lang.RT.var("clojure.core", "set");
IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
MapFn = clojure.lang.RT.var("clojure.core", "map");
SeqFn = clojure.lang.RT.var("clojure.core", "seq");
NotEqualsFn = clojure.lang.RT.var("clojure.core", "not=");
}
public KingBombSplitRule(){}

public bool invokeTyped(object not_split_combi_type, object combi_match, object hand_cards_stats){
// A seq of alternating keys and values, such as (:card-num-cnt {:r 2 :b 2}), is turned into a hash
// map so the lookup below works; a map or vector is passed through as is.
object isSeq = ((clojure.lang.IFn)IsSeqFn.getRawRoot()).invoke(hand_cards_stats);
object stats = clojure.lang.RT.booleanCast(isSeq) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke((object)(clojure.lang.ISeq)hand_cards_stats)) : hand_cards_stats;
object card_num_cnt = clojure.lang.RT.get(stats,(object)CardNumCountKey);
object result;
// A nil card_num_cnt or a missing :r gives nil, and (= 2 nil) is false.
object hasRedPair = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)((long)2),(object)((clojure.lang.IFn)(object)RKey).invoke(card_num_cnt));
if (!clojure.lang.RT.booleanCast(hasRedPair)){
result = hasRedPair;
} else {
object hasBlackPair = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)((long)2),(object)((clojure.lang.IFn)(object)BKey).invoke(card_num_cnt));
if (!clojure.lang.RT.booleanCast(hasBlackPair)){
result = hasBlackPair;
} else if (!clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotEqualsFn.getRawRoot()).invoke((object)KingBombKey,(object)((clojure.lang.IFn)(object)CombiTypeKey).invoke(combi_match)))){
result = (object)Magic.Constants.False;
} else {
// The set of :num values in the filter; a combination without :cards-cond or :filter maps over nil
// and yields an empty set.
object combi_nums = ((clojure.lang.IFn)SetFn.getRawRoot()).invoke((object)((clojure.lang.IFn)MapFn.getRawRoot()).invoke((object)NumKey,(object)((clojure.lang.IFn)(object)FilterKey).invoke((object)((clojure.lang.IFn)(object)CardsCondKey).invoke(combi_match))));
object usesRed = clojure.lang.RT.get(combi_nums,(object)RKey);
// Looking up a set returns the element or nil, so :r or :b comes back truthy when present.
result = clojure.lang.RT.booleanCast(usesRed) ? usesRed : clojure.lang.RT.get(combi_nums,(object)BKey);
}
}
// Example: counts {:r 2 :b 2} and a :full-house with nums [:3 :3 :3 :r :r] give #{:3 :r}, so true.
// Counts {:r 1 :b 2} stop at the first check with false.
return clojure.lang.RT.booleanCast(result);}
public override object invoke(object not_split_combi_type, object combi_match, object hand_cards_stats){return invokeTyped(not_split_combi_type,combi_match,hand_cards_stats)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
