/*
 * Computes a strength value for a match. It reads the :combi-type and converts the match into
 * point values through the match-type->as-cards-nums Var. It then hands the type, the points and
 * the level card number to cards-strength. eval binds the function to the match-strength Var.
 */
using System.Collections;
using Magic;
using clojure.lang;

public class MatchStrengthFunction : AFunction {
internal static Keyword CombiTypeKey;
internal static Var CardsStrengthVar;
internal static Var IsSeqVar;
internal static Var SeqVar;
internal static Var MatchTypeToAsCardsNumsVar;
static MatchStrengthFunction() {
CombiTypeKey = Keyword.intern((string)null, "combi-type");
CardsStrengthVar = RT.var("nornerio.gd.combination.strength", "cards-strength");
IsSeqVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
MatchTypeToAsCardsNumsVar = RT.var("nornerio.gd.combination", "match-type->as-cards-nums");

}
public MatchStrengthFunction() {
}
public override object invoke(object matchArg, object levelCardNum) {
object matchValue = matchArg;
object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(matchValue);
// A match given as a seq of key/value pairs becomes a hash map, and that map, not the raw
// argument, is what the conversion receives.
object matchMap = ((bool)(isSeq is bool ? (bool)isSeq : isSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)matchValue)):matchValue;
object match = matchMap;
object combiType = RT.get(matchMap,CombiTypeKey);
// This goes through the Var on each call, so it depends on that Var having been bound by its own
// eval first.
object cardsNums = ((IFn)MatchTypeToAsCardsNumsVar.getRawRoot()).invoke(match);
// levelCardNum is not read here; it is only passed on to cards-strength along with the type and
// points.
return ((IFn)CardsStrengthVar.getRawRoot()).invoke(combiType,cardsNums,levelCardNum);
}
public override bool HasArity(int arity) {
switch (arity) {
case 2: return true;
}
return false;
}
}

namespace nornerio.gd {
public static class combination_expr_19 {
public static void eval() {
Var definition = RT.var("nornerio.gd.combination", "match-strength");
definition.bindRoot((object)
new MatchStrengthFunction());
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( ((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)(object)RT.vector(Symbol.intern((string)null, "combi-type"))),Keyword.intern((string)null, "as"), Symbol.intern((string)null, "match") )), Symbol.intern((string)null, "level-card-num") )) }),
Keyword.intern((string)null, "doc"), "一个匹配类型的牌组合的大小强度，先转化成指定牌型的等价牌点数，在指定了牌型、指定了牌num时，就可以当确定的牌组来判断大小了",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 189,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 193,
Keyword.intern((string)null, "end-column"), 61)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 189,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
