/// <summary>
/// One-argument predicate that calls nornerio.gd.combination/match-higher? with the given match
/// first, then the captured baseMatch and otherMatch fields, in that order. Unset fields are passed
/// as nil.
/// </summary>
public class HigherMatchCheck2 : clojure.lang.AFunction {
    internal static clojure.lang.Var MatchHigherVar;
    internal object baseMatch;
    internal object otherMatch;
    static HigherMatchCheck2()
    {
        MatchHigherVar = clojure.lang.RT.var("nornerio.gd.combination", "match-higher?");
    }
    public HigherMatchCheck2()
    {
    }
    public override object invoke(object match)
    {
        return ((clojure.lang.IFn)MatchHigherVar.getRawRoot()).invoke(match, baseMatch, otherMatch);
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
