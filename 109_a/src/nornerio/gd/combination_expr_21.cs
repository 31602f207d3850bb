/*
 * Tests whether one map is a sub-map of another: every key of the first must be present in the
 * second with an = value. SubMapPredicate runs SubMapKeyCheck, closed over both maps, over the
 * keys of the first map through every?. eval binds it to the sub-map? Var.
 */
using System.Collections;
using Magic;
using clojure.lang;

public class SubMapKeyCheck : AFunction {
internal static Var ContainsVar;
internal static Var EqualsVar;
internal object SecondMap;
internal object FirstMap;
static SubMapKeyCheck() {
ContainsVar = RT.var("clojure.core", "contains?");
EqualsVar = RT.var("clojure.core", "=");

}
public SubMapKeyCheck() {
}
/// <summary>
/// contains? is checked before comparing, so a missing key fails even when the first map holds nil
/// for it; that false is returned as it is.
/// </summary>
public override object invoke(object key) {
object contained = ((IFn)ContainsVar.getRawRoot()).invoke(SecondMap,key);
object containedValue = contained;
return (contained is bool ? (bool)containedValue : containedValue != null)?((IFn)EqualsVar.getRawRoot()).invoke(RT.get(FirstMap,key), RT.get(SecondMap,key)):contained;
}
public override bool HasArity(int arity) {
switch (arity) {
case 1: return true;
}
return false;
}
}

public class SubMapPredicate : AFunction, Magic.Function<bool, object, object> {
internal static Var ContainsVar;
internal static Var EqualsVar;
internal static Var EveryVar;
internal static Var KeysVar;
static SubMapPredicate() {
ContainsVar = RT.var("clojure.core", "contains?");
EqualsVar = RT.var("clojure.core", "=");
EveryVar = RT.var("clojure.core", "every?");
KeysVar = RT.var("clojure.core", "keys");

}
public SubMapPredicate() {
}
public bool invokeTyped(object map1, object map2) {
// keys of an empty map is nil and every? over nil is true, so an empty map is a sub-map of any
// map. Example: {:num 3} against {:num 3 :id 7} is true, and against {:num 4} it is false.
object result = ((IFn)EveryVar.getRawRoot()).invoke(new SubMapKeyCheck { SecondMap = map2, FirstMap = map1 },((IFn)KeysVar.getRawRoot()).invoke(map1));
return result is bool ? (bool)result : result != null;
}
public override object invoke(object map1, object map2) {
return invokeTyped(map1,map2)?Constants.True:Constants.False;
}
public override bool HasArity(int arity) {
switch (arity) {
case 2: return true;
}
return false;
}
}

namespace nornerio.gd {
public static class combination_expr_21 {
public static void eval() {
Var definition = RT.var("nornerio.gd.combination", "sub-map?");
definition.bindRoot((object)
new SubMapPredicate());
definition.setMeta(
(IPersistentMap)(object)
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"),
PersistentList.create((IList)(object)new object[] { ((APersistentVector)(object)RT.vector( Symbol.intern((string)null, "map1"), Symbol.intern((string)null, "map2") )) }),
Keyword.intern((string)null, "doc"), "判断第一个参数map1是不是第二个参数map2的子集",
Keyword.intern((string)null, "source-span"),
((APersistentMap)(object)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 201,
Keyword.intern((string)null, "start-column"), 2,
Keyword.intern((string)null, "end-line"), 206,
Keyword.intern((string)null, "end-column"), 24)),
Keyword.intern((string)null, "column"), 2,
Keyword.intern((string)null, "line"), 201,
Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc")));
}
}

}
