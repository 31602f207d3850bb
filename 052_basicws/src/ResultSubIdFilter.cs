/*
 * Takes one pull result map or a sequence of them and returns the :sub-id values of those whose
 * :result is truthy.
 */
using Clojure = clojure.lang;

public class ResultSubIdFilter : Clojure.AFunction {
    internal static readonly Clojure.Keyword SubIdKeyword = Clojure.Keyword.intern((string)null, "sub-id");
    internal static readonly Clojure.Keyword ResultKeyword = Clojure.Keyword.intern((string)null, "result");
    internal static readonly Clojure.Var MapPredicateVar = Clojure.RT.var("clojure.core", "map?");
    internal static readonly Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");
    internal static readonly Clojure.Var FilterVar = Clojure.RT.var("clojure.core", "filter");

    public ResultSubIdFilter(){
    }

    /// <summary>
    /// The sub-ids whose :result is truthy, from one pull result or a collection of them.
    /// </summary>
    public override object invoke(object resp) {
        // map? normally returns a bool, but any non-null non-bool result is also read as true.
        object isMap = ((Clojure.IFn)MapPredicateVar.getRawRoot()).invoke(resp);
        // A lone map is wrapped in a one-element vector so filter walks results rather than map
        // entries; {:sub-id 7 :result true} gives (7).
        object results = (isMap is bool ? (bool)isMap : isMap != null) ? Clojure.RT.vector(resp) : resp;
        // Keywords act as functions here: filter keeps items whose :result is neither nil nor
        // false, then map takes each :sub-id, lazily.
        return ((Clojure.IFn)MapVar.getRawRoot()).invoke(SubIdKeyword, ((Clojure.IFn)FilterVar.getRawRoot()).invoke(ResultKeyword, results));
    }
    public override bool HasArity(int n) {
        if (n == 1)
            return true;
        return false;
    }
}
