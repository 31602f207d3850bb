/*
 * Computes the card combinations that a hand allows under a rules map. The two-argument call reads
 * the legal combination types from the rules and forwards to the three-argument call. That call
 * looks up the level card number, finds the hand's universal cards, asks find-types-cards for
 * groupings of the requested types, and maps a GdCombinationBinder holding the level card number
 * over them. eval installs the function and its metadata on the find-combis Var, so it must run
 * before that Var is called.
 */
using System;
using System.Collections;
using Magic;
using clojure.lang;

public class FindCombisFunction : AFunction {
internal static Keyword LegalCombiTypesKey;
internal static Keyword LevelCardNumKey;
internal static Var GdCombinationVar;
internal static Var IsSeqVar;
internal static Var MapVar;
internal static Var FindUniversalCardsVar;
internal static Var SeqVar;
internal static Var FindTypesCardsVar;
static FindCombisFunction() {
LegalCombiTypesKey = Keyword.intern((string)null, "legal-combi-types");
LevelCardNumKey = Keyword.intern((string)null, "level-card-num");
GdCombinationVar = RT.var("nornerio.gd.combination", "gd-combination");
IsSeqVar = RT.var("clojure.core", "seq?");
MapVar = RT.var("clojure.core", "map");
FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
SeqVar = RT.var("clojure.core", "seq");
FindTypesCardsVar = RT.var("nornerio.gd.combination.type", "find-types-cards");

}
public FindCombisFunction() {
}
public override object invoke(object rulesArg, object cards) {
object rulesValue = rulesArg;
object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rulesValue);
// Rules passed as a seq of key/value pairs become a hash map; any other value, including a vector,
// is used as given.
object rulesMap = ((bool)(isSeq is bool ? (bool)isSeq : isSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rulesValue)):rulesValue;
object rules = rulesMap;
object combiTypes = RT.get(rulesMap,LegalCombiTypesKey);
// The converted map is forwarded, and the three-argument call converts again, so both entry points
// see a map.
return ((IFn)(object)this).invoke(rules,cards,combiTypes);
}
public override object invoke(object rulesArg, object cards, object combiTypes) {
object rulesValue = rulesArg;
object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rulesValue);
object rulesMap = ((bool)(isSeq is bool ? (bool)isSeq : isSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rulesValue)):rulesValue;
object rules = rulesMap;
object levelCardNum = RT.get(rulesMap,LevelCardNumKey);
// The Vars are dereferenced on every call, so redefining find-universal-cards or find-types-cards
// takes effect without rebuilding this object.
object universalCards = ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules,cards);
// map is lazy: find-types-cards runs at once, but each binder call waits until the result is
// walked.
return ((IFn)MapVar.getRawRoot()).invoke((Object)
new GdCombinationBinder { LevelCardNum = levelCardNum },
((IFn)FindTypesCardsVar.getRawRoot()).invoke(cards,combiTypes,universalCards));
}
public override bool HasArity(int arity) {
switch (arity) {
case 2: return true;
case 3: return true;
}
return false;
}
}

namespace nornerio.gd {
public static class combination_expr_16 {
public static void eval() {
// Installs the function as the root of nornerio.gd.combination/find-combis and attaches arglists
// and doc metadata.
Var definition = RT.var("nornerio.gd.combination", "find-combis");
definition.bindRoot((object)
new FindCombisFunction());
// The arglists mirror the two arities: one destructures :legal-combi-types, and the other takes
// :level-card-num plus combi-types.
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( ((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)(object)RT.vector(Symbol.intern((string)null, "legal-combi-types"))),Keyword.intern((string)null, "as"), Symbol.intern((string)null, "rules") )), Symbol.intern((string)null, "cards") ) ),((APersistentVector)(object)RT.vector( ((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)(object)RT.vector(Symbol.intern((string)null, "level-card-num"))),Keyword.intern((string)null, "as"), Symbol.intern((string)null, "rules") )), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "combi-types") )) }),
Keyword.intern((string)null, "doc"), "从一组牌里找出指定类型的牌型组合\n  可不指定类型而找出所有的合法牌型组合",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 156,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 165,
Keyword.intern((string)null, "end-column"), 55)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 156,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
