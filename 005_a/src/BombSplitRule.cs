/// <summary>
/// Method for :bomb. Like the pair and triple rules, it reads hand counts and the shared split
/// helper var.
/// </summary>
public class BombSplitRule : clojure.lang.AFunction
{
internal static clojure.lang.Keyword CardNumCountKey;internal static clojure.lang.Var IsSeqFn;internal static clojure.lang.Var SplitSameNumVar;internal static clojure.lang.Var SeqFn;
static BombSplitRule(){
CardNumCountKey = clojure.lang.Keyword.intern((string)null, "card-num-cnt");
IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
SplitSameNumVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-same-num-cards?");
SeqFn = clojure.lang.RT.var("clojure.core", "seq");
}
public BombSplitRule(){}
/// <summary>
/// Splits when the match takes part of a same-num group whose hand count is in the range this type protects.
/// </summary>
public override object invoke(object type, object match, object stats){return ((clojure.lang.IFn)SplitSameNumVar.getRawRoot()).invoke(match, clojure.lang.RT.get(stats, CardNumCountKey), clojure.lang.RT.vector(4L, 8L));}

/// <summary>
/// Accepts only three arguments, like every split method.
/// </summary>
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
