/// <summary>
/// Answers whether any type in not_split_combi_types makes match-split-one-type-cards? truthy for
/// combi_match and hand_cards_stats. invokeTyped packs both into a SplitOneTypeCallback and lets
/// clojure.core/some walk the types.
/// </summary>
public class AnySplitOneTypeMatcher : clojure.lang.AFunction, Magic.Function<bool,object,object,object>
{
internal static clojure.lang.Var SplitOneTypeVar;internal static clojure.lang.Var SomeFn;
static AnySplitOneTypeMatcher(){
SplitOneTypeVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?");
SomeFn = clojure.lang.RT.var("clojure.core", "some");
}
public AnySplitOneTypeMatcher(){}

public bool invokeTyped(object not_split_combi_types, object combi_match, object hand_cards_stats){
    clojure.lang.IFn someFn = (clojure.lang.IFn)SomeFn.getRawRoot();
// A fresh callback per call keeps Cards and Stats from leaking between calls.
SplitOneTypeCallback splitOneType = new SplitOneTypeCallback();splitOneType.Cards = combi_match;splitOneType.Stats = hand_cards_stats;

// An empty type collection makes some return nil, hence false.
return clojure.lang.RT.booleanCast(someFn.invoke((object)splitOneType,not_split_combi_types));}
public override object invoke(object not_split_combi_types, object combi_match, object hand_cards_stats){return invokeTyped(not_split_combi_types,combi_match,hand_cards_stats)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
