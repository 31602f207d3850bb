/// <summary>
/// Returns split_combi_type unchanged for any combi_match and hand_cards_stats; HasArity accepts
/// only three arguments.
/// </summary>
public class KeepFirstArgumentSplit : clojure.lang.AFunction
{
public KeepFirstArgumentSplit(){}
public override object invoke(object split_combi_type, object combi_match, object hand_cards_stats){return split_combi_type;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
