/// <summary>
/// One-argument callback for clojure.core/some. Each call passes its type, plus the Cards and Stats
/// fields set beforehand by the caller, to match-split-one-type-cards?.
/// </summary>
public class SplitOneTypeCallback : clojure.lang.AFunction
{
internal static clojure.lang.Var SplitOneTypeVar;
internal object Cards;internal object Stats;
static SplitOneTypeCallback(){
SplitOneTypeVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?");
}
public SplitOneTypeCallback(){}
public override object invoke(object not_split_type){return ((clojure.lang.IFn)SplitOneTypeVar.getRawRoot()).invoke(not_split_type,Cards,Stats);}
public override bool HasArity(int arg1) {if (arg1 != 1) return false;return true;}}
