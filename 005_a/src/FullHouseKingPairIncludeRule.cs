/// <summary>
/// Decides whether a full-house combination carries exactly two r cards or exactly two b cards,
/// counting its filter cards with frequencies; not_include_type is not consulted.
/// </summary>
public class FullHouseKingPairIncludeRule : clojure.lang.AFunction
{
internal static clojure.lang.Keyword FullHouseKey;internal static clojure.lang.Keyword NumKey;internal static clojure.lang.Keyword RKey;internal static clojure.lang.Keyword FilterKey;internal static clojure.lang.Keyword CombiTypeKey;internal static clojure.lang.Keyword BKey;internal static clojure.lang.Keyword CardsCondKey;internal static clojure.lang.Var EqualsFn;internal static clojure.lang.Var FrequenciesFn;
static FullHouseKingPairIncludeRule(){
FullHouseKey = clojure.lang.Keyword.intern((string)null, "full-house");
NumKey = clojure.lang.Keyword.intern((string)null, "num");
RKey = clojure.lang.Keyword.intern((string)null, "r");
FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
BKey = clojure.lang.Keyword.intern((string)null, "b");
CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
EqualsFn = clojure.lang.RT.var("clojure.core", "=");
FrequenciesFn = clojure.lang.RT.var("clojure.core", "frequencies");
}
public FullHouseKingPairIncludeRule(){}

public override object invoke(object not_include_type, object combi_match){
// frequencies keys whole card maps, so [{:num :3} {:num :3} {:num :3} {:num :r} {:num :r}] gives
// {{:num :3} 3, {:num :r} 2}. A card map with keys beyond :num would not equal the lookup keys
// below.
object cardFreqs = ((clojure.lang.IFn)FrequenciesFn.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)FilterKey).invoke((object)((clojure.lang.IFn)(object)CardsCondKey).invoke(combi_match)));
object isFullHouse = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)FullHouseKey,(object)((clojure.lang.IFn)(object)CombiTypeKey).invoke(combi_match));
// Any other combi-type returns the false from = before the counts are read.
if (!clojure.lang.RT.booleanCast(isFullHouse)) return isFullHouse;
// A missing key counts 0 and three r cards count 3, so only a count of exactly two passes.
object hasRedKingPair = ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)((long)2),(object)clojure.lang.RT.get(cardFreqs,(object)clojure.lang.RT.mapUniqueKeys(new object[] {NumKey, RKey}),(object)((long)0)));
// The b check runs only when the r check failed.
return clojure.lang.RT.booleanCast(hasRedKingPair) ? hasRedKingPair : ((clojure.lang.IFn)EqualsFn.getRawRoot()).invoke((object)((long)2),(object)clojure.lang.RT.get(cardFreqs,(object)clojure.lang.RT.mapUniqueKeys(new object[] {NumKey, BKey}),(object)((long)0)));}
public override bool HasArity(int arg1) {if (arg1 != 2) return false;return true;}}
