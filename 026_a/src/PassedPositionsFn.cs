/*
 * Builds the set of first elements of those bid records whose second element is nil, using
 * SecondIsNullFn as the filter.
 */
using System;
using clojure.lang;

public class PassedPositionsFn : clojure.lang.AFunction
{
    internal static Var SetVar;
    internal static Var FirstVar;
    internal static Var SecondVar;
    internal static Var MapVar;
    internal static Var FilterVar;

    static PassedPositionsFn()
    {
        SetVar = RT.var("clojure.core", "set");
        FirstVar = RT.var("clojure.core", "first");
        SecondVar = RT.var("clojure.core", "second");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
    }

    public PassedPositionsFn()
    {
    }

    public override Object invoke(Object bidRecords)
    {
        // Example: records [[0 nil] [1 120] [2 nil]] give #{0 2}. Building a set removes
        // duplicates, and empty or nil records give an empty set.
        return ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(FirstVar.getRawRoot(),((IFn)FilterVar.getRawRoot()).invoke(new SecondIsNullFn(), bidRecords)));
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        }
        return true;
    }
}
