/// <summary>
/// Split rule that never reports a split: invokeTyped returns false whatever its three arguments,
/// and invoke boxes this as Magic.Constants.False. HasArity accepts only three arguments.
/// </summary>
public class SplitNeverRule : clojure.lang.AFunction, Magic.Function<bool,object,object,object>
{
public SplitNeverRule(){}
public bool invokeTyped(object not_split_combi_type, object combi_match, object hand_cards_stats){return false;}
public override object invoke(object not_split_combi_type, object combi_match, object hand_cards_stats){return invokeTyped(not_split_combi_type,combi_match,hand_cards_stats)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 3) return false;return true;}}
