/// <summary>
/// Method for :triple. It uses the same hand-count key and split helper var as the pair rule.
/// </summary>
public class TripleSplitRule : clojure.lang.AFunction
{
internal static clojure.lang.Keyword CardNumCountKey;internal static clojure.lang.Var IsSeqFn;internal static clojure.lang.Var SplitSameNumVar;internal static clojure.lang.Var SeqFn;
static TripleSplitRule(){
CardNumCountKey = clojure.lang.Keyword.intern((string)null, "card-num-cnt");
IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
SplitSameNumVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-same-num-cards?");
SeqFn = clojure.lang.RT.var("clojure.core", "seq");
}
public TripleSplitRule(){}
/// <summary>
/// Splits when the match takes part of a same-num group whose hand count is in the range this type protects.
/// </summary>
public override object invoke(object type, object match, object stats){return ((clojure.lang.IFn)SplitSameNumVar.getRawRoot()).invoke(match, clojure.lang.RT.get(stats, CardNumCountKey), clojure.lang.RT.vector(3L, 3L));}

/// <summary>
/// Accepts only three arguments, like every split method.
/// </summary>
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
