using Clojure = clojure.lang;

/// <summary>
/// Takes one argument; holds map?, map and filter plus the sub-id and result keywords for picking
/// results.
/// </summary>
public class ResultSubIdFilter : Clojure.AFunction {
    internal static readonly Clojure.Keyword SubIdKeyword = Clojure.Keyword.intern((string)null, "sub-id");
    internal static readonly Clojure.Keyword ResultKeyword = Clojure.Keyword.intern((string)null, "result");
    internal static readonly Clojure.Var MapPredicateVar = Clojure.RT.var("clojure.core", "map?");
    internal static readonly Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");
    internal static readonly Clojure.Var FilterVar = Clojure.RT.var("clojure.core", "filter");

    public ResultSubIdFilter(){
    }

    public override bool HasArity(int n) {
        // Exactly one argument; any other count is reported as unsupported.
        if (n == 1)
            return true;
        return false;
    }
}
