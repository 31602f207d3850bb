/*
 * Reduces a match to the point values of the equivalent cards it stands for.
 * MatchTypeToAsCardsNumsFunction reads the match's :cards-cond. It drops from the :filter cards
 * those equal to the first replaced card and appends the replacement card of each :replace pair.
 * It then maps SelectNumFunction over the result so that each card keeps only its :num.
 * NotEqualPredicate, closed over the replaced card, does the dropping. eval binds this to the
 * match-type->as-cards-nums Var.
 */
using System;
using System.Collections;
using Magic;
using clojure.lang;

public class SelectNumFunction : AFunction {
internal static Keyword NumKey;
internal static Var SelectKeysVar;
static SelectNumFunction() {
NumKey = Keyword.intern((string)null, "num");
SelectKeysVar = RT.var("clojure.core", "select-keys");

}
public SelectNumFunction() {
}
public override object invoke(object card) {
// A card without :num yields an empty map; every other key is discarded, so two cards with the
// same :num give equal maps.
return ((IFn)SelectKeysVar.getRawRoot()).invoke(card,((APersistentVector)(object)RT.vector( NumKey )));
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

public class NotEqualPredicate : AFunction, Magic.Function<bool, object> {
internal static Var NotEqualVar;
/// <summary>
/// Value that each tested item is compared against; if it is nil, only nil items fail the test.
/// </summary>
internal object Expected;
static NotEqualPredicate() {
NotEqualVar = RT.var("clojure.core", "not=");
}
public NotEqualPredicate() {
}
/// <summary>
/// Typed entry point that returns a raw bool; invoke boxes it into the shared True/False constants.
/// </summary>
public bool invokeTyped(object value) {
object result = ((IFn)NotEqualVar.getRawRoot()).invoke(Expected,value);
return result is bool ? (bool)result : result != null;
}
public override object invoke(object value) {
return invokeTyped(value)?Constants.True:Constants.False;
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

public class MatchTypeToAsCardsNumsFunction : AFunction {
internal static Keyword NumKey;
internal static Keyword ReplaceKey;
internal static Keyword FilterKey;
internal static Keyword CardsCondKey;
internal static Var SelectKeysVar;
internal static Var LastVar;
internal static Var FilterVar;
internal static Var FfirstVar;
internal static Var IsSeqVar;
internal static Var MapVar;
internal static Var ConcatVar;
internal static Var SeqVar;
internal static Var NotEqualVar;
static MatchTypeToAsCardsNumsFunction() {
NumKey = Keyword.intern((string)null, "num");
ReplaceKey = Keyword.intern((string)null, "replace");
FilterKey = Keyword.intern((string)null, "filter");
CardsCondKey = Keyword.intern((string)null, "cards-cond");
SelectKeysVar = RT.var("clojure.core", "select-keys");
LastVar = RT.var("clojure.core", "last");
FilterVar = RT.var("clojure.core", "filter");
FfirstVar = RT.var("clojure.core", "ffirst");
IsSeqVar = RT.var("clojure.core", "seq?");
MapVar = RT.var("clojure.core", "map");
ConcatVar = RT.var("clojure.core", "concat");
SeqVar = RT.var("clojure.core", "seq");
NotEqualVar = RT.var("clojure.core", "not=");

}
public MatchTypeToAsCardsNumsFunction() {
}
public override object invoke(object matchArg) {
object matchValue = matchArg;
object isMatchSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(matchValue);
// Both the match and its :cards-cond may arrive as seqs of key/value pairs, and each is turned
// into a hash map.
object matchMap = ((bool)(isMatchSeq is bool ? (bool)isMatchSeq : isMatchSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)matchValue)):matchValue;
object match = matchMap;
object cardsCond = RT.get(matchMap,CardsCondKey);
object cardsCondValue = cardsCond;
object isCondSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(cardsCondValue);
object cond = ((bool)(isCondSeq is bool ? (bool)isCondSeq : isCondSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)cardsCondValue)):cardsCondValue;
object filterCards = RT.get(cond,FilterKey);
object replacePairs = RT.get(cond,ReplaceKey);
// ffirst takes the first element of the first replace pair. Only that card is removed from the
// filter cards, and every copy equal to it is removed.
object replacedCard = ((IFn)FfirstVar.getRawRoot()).invoke(replacePairs);
// Example: filter [{:num 3} {:num 5} {:num 9}] with replace [[{:num 5} {:num 7}]] gives ({:num 3}
// {:num 9} {:num 7}). With no :replace, only nil entries leave the filter cards and nothing is
// appended. The result is lazy.
return ((IFn)MapVar.getRawRoot()).invoke((Object)
new SelectNumFunction(),
((IFn)ConcatVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new NotEqualPredicate { Expected = replacedCard },filterCards),((IFn)MapVar.getRawRoot()).invoke(LastVar.getRawRoot(),replacePairs)));
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

namespace nornerio.gd {
public static class combination_expr_18 {
public static void eval() {
Var definition = RT.var("nornerio.gd.combination", "match-type->as-cards-nums");
definition.bindRoot((object)
new MatchTypeToAsCardsNumsFunction());
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( ((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)(object)RT.vector(Symbol.intern((string)null, "cards-cond"))),Keyword.intern((string)null, "as"), Symbol.intern((string)null, "_match") )) )) }),
Keyword.intern((string)null, "doc"), "匹配类型转换为替换出的等价牌组的牌点\n  特别说明：\n    简化处理，本函数返回值只为用来计算牌组的强度，只需要关注点数不关注花色及id\n    也不区分顺子和同花顺，顺子和同花顺信息在match-type中的牌类型:combi-type已经提供",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 177,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 187,
Keyword.intern((string)null, "end-column"), 42)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 177,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
