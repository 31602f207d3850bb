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
/// Accepts only three arguments, like every split method.
/// </summary>
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
