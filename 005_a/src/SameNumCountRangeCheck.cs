/// <summary>
/// Per-num predicate for SameNumSplitMatcher's some call. For a num it takes the hand count from
/// CountMap, and is truthy only when that count lies within MinCount..MaxCount inclusive and
/// exceeds how often the num appears in Cards.
/// </summary>
public class SameNumCountRangeCheck : clojure.lang.AFunction
{
internal static clojure.lang.Var EqualsFn;internal static clojure.lang.Var CountFn;internal static clojure.lang.Var FilterFn;internal static clojure.lang.Var LessOrEqualFn;internal static clojure.lang.Var GreaterThanFn;
internal object CountMap;internal object MinCount;internal object MaxCount;internal object Cards;
static SameNumCountRangeCheck(){
EqualsFn = clojure.lang.RT.var("clojure.core", "=");
CountFn = clojure.lang.RT.var("clojure.core", "count");
FilterFn = clojure.lang.RT.var("clojure.core", "filter");
LessOrEqualFn = clojure.lang.RT.var("clojure.core", "<=");
GreaterThanFn = clojure.lang.RT.var("clojure.core", ">");
}
public SameNumCountRangeCheck(){}

/// <summary>
/// A num absent from CountMap counts 0, which fails whenever MinCount is positive.
/// </summary>
public override object invoke(object num){object target_cnt = clojure.lang.RT.get(CountMap,num,(object)((long)0));object inRange = ((clojure.lang.IFn)LessOrEqualFn.getRawRoot()).invoke(MinCount,target_cnt,MaxCount);
if (!clojure.lang.RT.booleanCast(inRange)) return inRange;
NumEqualsPredicate numEquals = new NumEqualsPredicate();numEquals.num = num;
// Example: CountMap {:5 4}, bounds 4 and 8, and Cards [:5 :5 :5] give 4 > 3, so true; with four :5
// cards it is false.
return ((clojure.lang.IFn)GreaterThanFn.getRawRoot()).invoke(target_cnt,(object)clojure.lang.RT.count(((clojure.lang.IFn)FilterFn.getRawRoot()).invoke((object)numEquals,Cards)));}
public override bool HasArity(int arg1) {if (arg1 != 1) return false;return true;}}
