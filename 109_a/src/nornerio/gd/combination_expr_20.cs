/*
 * Decides whether a match beats a combination that is already known, at a given level card number.
 * The match's strength comes from match-strength and the combination's from -strength, and higher?
 * compares the two. eval binds the function to the match-higher? Var.
 */
using System.Collections;
using Magic;
using clojure.lang;

public class MatchHigherFunction : AFunction {
internal static Var MatchStrengthVar;
internal static Var HigherPredicateVar;
internal static Var StrengthNegateVar;
static MatchHigherFunction() {
MatchStrengthVar = RT.var("nornerio.gd.combination", "match-strength");
HigherPredicateVar = RT.var("nornerio.gd.combination.strength", "higher?");
// This Var holds the strength function for a fixed combination, not the match-strength function
// used for the match.
StrengthNegateVar = RT.var("nornerio.gd.combination", "-strength");

}
public MatchHigherFunction() {
}
public override object invoke(object match, object combi, object levelCardNum) {
object matchStrength = ((IFn)MatchStrengthVar.getRawRoot()).invoke(match,levelCardNum);
// The match strength is the first argument to higher? and the known combination the second.
// -strength gets only the combination, so levelCardNum affects only the match side.
return ((IFn)HigherPredicateVar.getRawRoot()).invoke(matchStrength,((IFn)StrengthNegateVar.getRawRoot()).invoke(combi));
}
public override bool HasArity(int arity) {
switch (arity) {
case 3: return true;
}
return false;
}
}

namespace nornerio.gd {
public static class combination_expr_20 {
public static void eval() {
Var definition = RT.var("nornerio.gd.combination", "match-higher?");
definition.bindRoot((object)
new MatchHigherFunction());
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( Symbol.intern((string)null, "match"), Symbol.intern((string)null, "combi"), Symbol.intern((string)null, "level-card-num") )) }),
Keyword.intern((string)null, "doc"), "判断一个匹配类型的牌组，是否比指定的已知牌组合更大",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 195,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 199,
Keyword.intern((string)null, "end-column"), 46)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 195,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
