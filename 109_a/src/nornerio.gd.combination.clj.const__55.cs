/// <summary>
/// Adds the namespace symbol to the set of loaded libraries, so a later require of the same name
/// does not load it again.
/// </summary>
public class CombinationNamespaceDeclarer : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static CombinationNamespaceDeclarer() {
        CommuteVar = clojure.lang.RT.@var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.@var("clojure.core", "deref");
    }
    public CombinationNamespaceDeclarer() {
    }
    public override object invoke() {
        // With commute, conj is applied again when the transaction commits, so adding a symbol
        // that is already present leaves the set unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "牌型组合"})));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
