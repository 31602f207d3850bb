/// <summary>
/// One-argument predicate that builds a set from combiTypes and calls it with (:combi-type combi).
/// It returns the matching type keyword, which is truthy, or nil when the type is not listed.
/// </summary>
public class CombiTypeSetPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Var SetVar;
    internal object combiTypes;
    static CombiTypeSetPredicate()
    {
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
    }
    public CombiTypeSetPredicate()
    {
    }
    public override object invoke(object combi)
    {
        // The set is rebuilt on every call; a nil combiTypes gives an empty set, so every combi is
        // rejected.
        return ((clojure.lang.IFn)(object)((clojure.lang.IFn)SetVar.getRawRoot()).invoke(combiTypes)).invoke((object)((clojure.lang.IFn)(object)CombiTypeKey).invoke(combi));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
