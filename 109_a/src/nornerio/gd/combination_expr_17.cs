/*
 * Finds the matches of combination types in a hand and returns what find-types-matches gives.
 * There is no binding step over the results as in find-combis. The two-argument call takes
 * :legal-combi-types from the rules and delegates. The three-argument call finds the universal
 * cards from the rules and hand, then passes them on with the hand and types. eval binds the
 * function and its metadata to the find-combi-matches Var.
 */
using System.Collections;
using Magic;
using clojure.lang;

public class FindCombiMatchesFunction : AFunction {
internal static Keyword LegalCombiTypesKey;
internal static Var FindTypesMatchesVar;
internal static Var IsSeqVar;
internal static Var FindUniversalCardsVar;
internal static Var SeqVar;
static FindCombiMatchesFunction() {
LegalCombiTypesKey = Keyword.intern((string)null, "legal-combi-types");
FindTypesMatchesVar = RT.var("nornerio.gd.combination.type", "find-types-matches");
IsSeqVar = RT.var("clojure.core", "seq?");
FindUniversalCardsVar = RT.var("nornerio.gd.combination", "find-universal-cards");
SeqVar = RT.var("clojure.core", "seq");

}
public FindCombiMatchesFunction() {
}
public override object invoke(object rulesArg, object cards) {
object rulesValue = rulesArg;
object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rulesValue);
// A seq of key/value pairs becomes a hash map so that :legal-combi-types can be read; a map passes
// through.
object rulesMap = ((bool)(isSeq is bool ? (bool)isSeq : isSeq != null))?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)rulesValue)):rulesValue;
object rules = rulesMap;
object combiTypes = RT.get(rulesMap,LegalCombiTypesKey);
return ((IFn)(object)this).invoke(rules,cards,combiTypes);
}
/// <summary>
/// Unlike the two-argument call, rules is not converted here, so a caller giving a seq of pairs
/// directly passes that seq on to find-universal-cards unchanged.
/// </summary>
public override object invoke(object rules, object cards, object combiTypes) {
object universalCards = ((IFn)FindUniversalCardsVar.getRawRoot()).invoke(rules,cards);
// Whatever find-types-matches returns is the result, with nothing mapped over it.
return ((IFn)FindTypesMatchesVar.getRawRoot()).invoke(cards,combiTypes,universalCards);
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
public static class combination_expr_17 {
public static void eval() {
// Installs the function as the root of nornerio.gd.combination/find-combi-matches with its
// metadata.
Var definition = RT.var("nornerio.gd.combination", "find-combi-matches");
definition.bindRoot((object)
new FindCombiMatchesFunction());
// The second arglist names plain rules, matching the three-argument body, which does not
// destructure them.
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( ((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), ((APersistentVector)(object)RT.vector(Symbol.intern((string)null, "legal-combi-types"))),Keyword.intern((string)null, "as"), Symbol.intern((string)null, "rules") )), Symbol.intern((string)null, "cards") ) ),((APersistentVector)(object)RT.vector( Symbol.intern((string)null, "rules"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "combi-types") )) }),
Keyword.intern((string)null, "doc"), "从一组牌里找出指定类型的牌型组合匹配\n  可不指定类型而找出所有的合法牌型组合匹配",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 167,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 175,
Keyword.intern((string)null, "end-column"), 66)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 167,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
