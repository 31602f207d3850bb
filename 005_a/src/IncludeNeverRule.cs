/// <summary>
/// Include rule that matches nothing: invokeTyped returns false for any arguments, and invoke boxes
/// that as Magic.Constants.False.
/// </summary>
public class IncludeNeverRule : clojure.lang.AFunction, Magic.Function<bool,object,object>
{
public IncludeNeverRule(){}
public bool invokeTyped(object not_include_type, object combi_match){return false;}
public override object invoke(object not_include_type, object combi_match){return invokeTyped(not_include_type,combi_match)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 2) return false;return true;}}
