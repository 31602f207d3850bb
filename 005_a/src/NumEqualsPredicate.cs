/// <summary>
/// Predicate for filter that tests its argument against the num field with clojure.core/=. num must
/// be set before use, or comparisons run against nil.
/// </summary>
public class NumEqualsPredicate : clojure.lang.AFunction
{
internal static clojure.lang.Var EqualsFn;
internal object num;
static NumEqualsPredicate(){
EqualsFn = clojure.lang.RT.var("clojure.core", "=");
}
public NumEqualsPredicate(){}
public override object invoke(object card_num){return ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke(num,card_num);}
public override bool HasArity(int arg1) {if (arg1 != 1) return false;return true;}}
