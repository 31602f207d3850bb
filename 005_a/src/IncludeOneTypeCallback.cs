/// <summary>
/// One-argument callback for clojure.core/some. Each call forwards its type and the Cards field,
/// which the caller sets beforehand, to match-include-one-type-cards?.
/// </summary>
public class IncludeOneTypeCallback : clojure.lang.AFunction
{
internal static clojure.lang.Var IncludeOneTypeVar;
internal object Cards;
static IncludeOneTypeCallback(){
IncludeOneTypeVar = clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?");
}
public IncludeOneTypeCallback(){}
public override object invoke(object not_include_type){return ((clojure.lang.IFn)IncludeOneTypeVar.getRawRoot()).invoke(not_include_type,Cards);}
public override bool HasArity(int arg1) {if (arg1 != 1) return false;return true;}}
