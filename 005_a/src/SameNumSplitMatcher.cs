/// <summary>
/// Decides whether a combination takes only part of a group of equal-num cards whose hand count
/// falls in count_range. invokeTyped reads the two bounds and lists the :num of every filter card
/// in combi_match. clojure.core/some then runs a fresh SameNumCountRangeCheck over that list, which
/// carries the hand counts, the bounds and the list as fields. invoke boxes the bool as a Magic
/// constant.
/// </summary>
public class SameNumSplitMatcher : clojure.lang.AFunction, Magic.Function<bool,object,object,object>
{
internal static clojure.lang.Keyword NumKey;internal static clojure.lang.Keyword StartLineKey;internal static clojure.lang.Keyword SourceSpanKey;internal static clojure.lang.Keyword EndColumnKey;internal static clojure.lang.Keyword ColumnKey;internal static clojure.lang.Keyword FilterKey;internal static clojure.lang.Keyword LineKey;internal static clojure.lang.Keyword EndLineKey;internal static clojure.lang.Keyword StartColumnKey;internal static clojure.lang.Keyword CardsCondKey;internal static clojure.lang.Var EqualsFn;internal static clojure.lang.Var CountFn;internal static clojure.lang.Var NthFn;internal static clojure.lang.Var MapvFn;internal static clojure.lang.Var FilterFn;internal static clojure.lang.Var LessOrEqualFn;internal static clojure.lang.Var GreaterThanFn;internal static clojure.lang.Var SomeFn;
static SameNumSplitMatcher(){
NumKey = clojure.lang.Keyword.intern((string)null, "num");
StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
LineKey = clojure.lang.Keyword.intern((string)null, "line");
EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
EqualsFn = clojure.lang.RT.var("clojure.core", "=");
CountFn = clojure.lang.RT.var("clojure.core", "count");
NthFn = clojure.lang.RT.var("clojure.core", "nth");
MapvFn = clojure.lang.RT.var("clojure.core", "mapv");
FilterFn = clojure.lang.RT.var("clojure.core", "filter");
LessOrEqualFn = clojure.lang.RT.var("clojure.core", "<=");
GreaterThanFn = clojure.lang.RT.var("clojure.core", ">");
SomeFn = clojure.lang.RT.var("clojure.core", "some");
}
public SameNumSplitMatcher(){}

/// <summary>
/// card_num_cnt maps a num to its count in the hand, and count_range is [min max], both inclusive,
/// for instance [4 8] or [3 3].
/// </summary>
public bool invokeTyped(object combi_match, object card_num_cnt, object count_range){
// nth with a nil default leaves a bound nil when count_range is shorter than two. mapv keeps
// repeated nums, which the check needs for counting.
object min_cnt = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(count_range,(object)((long)0),(object)null);object max_cnt = ((clojure.lang.IFn)NthFn.getRawRoot()).invoke(count_range,(object)((long)1),(object)null);object combi_num_cards = ((clojure.lang.IFn)MapvFn.getRawRoot()).invoke((object)NumKey,(object)((clojure.lang.IFn)(object)FilterKey).invoke((object)((clojure.lang.IFn)(object)CardsCondKey).invoke(combi_match)));
    clojure.lang.IFn someFn = (clojure.lang.IFn)SomeFn.getRawRoot();
SameNumCountRangeCheck rangeCheck = new SameNumCountRangeCheck();rangeCheck.CountMap = card_num_cnt;rangeCheck.MinCount = min_cnt;rangeCheck.MaxCount = max_cnt;rangeCheck.Cards = combi_num_cards;

// some tests each listed num, repeats included, and stops at the first truthy one; an empty filter
// list gives nil and so false. The predicate first gets a line and column metadata map attached.
// Example: counts {:7 3}, range [3 3] and nums [:7 :7 :8 :8] give true, since only 2 of the 3 are
// taken; nums [:7 :7 :7] give false.
return clojure.lang.RT.booleanCast(someFn.invoke((object)((clojure.lang.IObj)(object)rangeCheck).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)LineKey,(object)170, (clojure.lang.Keyword)ColumnKey,(object)14, (clojure.lang.Keyword)SourceSpanKey,(object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)StartLineKey,(object)170, (clojure.lang.Keyword)StartColumnKey,(object)14, (clojure.lang.Keyword)EndLineKey,(object)173, (clojure.lang.Keyword)EndColumnKey,(object)85})})),combi_num_cards));}
public override object invoke(object combi_match, object card_num_cnt, object count_range){return invokeTyped(combi_match,card_num_cnt,count_range)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
