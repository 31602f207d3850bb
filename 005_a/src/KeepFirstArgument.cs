/// <summary>
/// Three-argument function that returns its first argument unchanged and ignores the other two.
/// </summary>
public class KeepFirstArgument : clojure.lang.AFunction
{
public KeepFirstArgument(){}
public override object invoke(object not_split_combi_type, object combi_match, object hand_cards_stats){return not_split_combi_type;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
