/// <summary>
/// Answers whether any type in not_include_types makes match-include-one-type-cards? truthy for
/// combi_match. invokeTyped wraps combi_match in an IncludeOneTypeCallback and lets
/// clojure.core/some walk the types, and invoke boxes that bool as a Magic constant.
/// </summary>
public class AnyIncludeOneTypeMatcher : clojure.lang.AFunction, Magic.Function<bool,object,object>
{
internal static clojure.lang.Var IncludeOneTypeVar;internal static clojure.lang.Var SomeFn;
static AnyIncludeOneTypeMatcher(){
IncludeOneTypeVar = clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?");
SomeFn = clojure.lang.RT.var("clojure.core", "some");
}
public AnyIncludeOneTypeMatcher(){}

public bool invokeTyped(object not_include_types, object combi_match){
    clojure.lang.IFn someFn = (clojure.lang.IFn)SomeFn.getRawRoot();
IncludeOneTypeCallback includeOneType = new IncludeOneTypeCallback();includeOneType.Cards = combi_match;

// some yields nil for an empty or wholly falsy collection, which booleanCast turns into false.
return clojure.lang.RT.booleanCast(someFn.invoke((object)includeOneType,not_include_types));}
public override object invoke(object not_include_types, object combi_match){return invokeTyped(not_include_types,combi_match)?(object)Magic.Constants.True:(object)Magic.Constants.False;}
public override bool HasArity(int arg1) {if (arg1 != 2) return false;return true;}}
