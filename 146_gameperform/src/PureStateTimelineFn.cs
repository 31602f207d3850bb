/*
 * A one-argument function that keeps `:duration`, `:triggers` and `:hyperlinks` as interned
 * keywords in static fields. Its only declared invoke hands the argument straight to invokeTyped.
 */
using System;
using clojure.lang;

public partial class PureStateTimelineFn : AFunction
{
    internal static Keyword DurationKey;
    internal static Keyword TriggersKey;
    internal static Keyword HyperlinksKey;
    static PureStateTimelineFn()
    { 
        DurationKey = Keyword.intern(null, "duration");
        TriggersKey = Keyword.intern(null, "triggers");
        HyperlinksKey = Keyword.intern(null, "hyperlinks");

    }
    public override Object invoke(Object context)
    {
        return invokeTyped(context);
    }
    /// <summary>
    /// Only arity 1 is reported, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }
}
