public partial class AllCondsPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    /// <summary>
    /// Keywords interned once by the static constructor; any later intern of the same name returns
    /// these same objects.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword FilterKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword CardsCondKey;
    /// <summary>
    /// Vars resolved once, with the current root read through getRawRoot at each call, so a
    /// redefined every?, not, sub-map? or get-in is picked up.
    /// </summary>
    internal static clojure.lang.Var EveryVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var SubMapVar;
    internal static clojure.lang.Var GetInVar;
    /// <summary>
    /// The card map under test, set by the creator before the predicate runs; LevelCardMatchFilter
    /// sets it to {:suit :h, :num level}.
    /// </summary>
    internal clojure.lang.APersistentMap conditions;
    static AllCondsPredicate()
    {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    public AllCondsPredicate()
    {
    }
    public override object invoke(object match)
    {
        // Boxes the bool from invokeTyped as Magic.Constants.True or False so Clojure callers such
        // as filter receive an object.
        return (object)(invokeTyped(match) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
    }
    /// <summary>
    /// Only a call with exactly one argument is accepted.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
