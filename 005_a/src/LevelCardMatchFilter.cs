/// <summary>
/// Two-argument fn that builds the card map {:suit :h, :num level}, taking level from the rules'
/// :level-card-num. It returns the lazy clojure.core/filter over matches, keeping each match for
/// which an AllCondsPredicate holding that map as its conditions is truthy.
/// </summary>
public class LevelCardMatchFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SuitKey;
    internal static clojure.lang.Keyword NumKey;
    /// <summary>
    /// Keywords for the :line, :column and :source-span metadata attached to the predicate below.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword FilterKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword HandKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword LevelCardNumKey;
    internal static clojure.lang.Keyword CardsCondKey;
    internal static clojure.lang.Var EveryVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var SubMapVar;
    internal static clojure.lang.Var GetInVar;
    static LevelCardMatchFilter()
    {
        SuitKey = clojure.lang.Keyword.intern((string)null, "suit");
        NumKey = clojure.lang.Keyword.intern((string)null, "num");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        HandKey = clojure.lang.Keyword.intern((string)null, "h");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        LevelCardNumKey = clojure.lang.Keyword.intern((string)null, "level-card-num");
        CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    public LevelCardMatchFilter()
    {
    }
    public override object invoke(object rules, object matches)
    {
        // Keyword invoke reads :level-card-num; nil rules or a missing key gives :num nil.
        // mapUniqueKeys relies on the keys being distinct.
        clojure.lang.APersistentMap levelCard = (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
            SuitKey, HandKey, NumKey, ((clojure.lang.IFn)(object)LevelCardNumKey).invoke(rules)
        });
        clojure.lang.IFn filterFn = (clojure.lang.IFn)FilterVar.getRawRoot();
        // A new predicate is made on every call because its conditions depend on rules; the field
        // is set before filter can run it.
        AllCondsPredicate predicate = new AllCondsPredicate();
        predicate.conditions = levelCard;
        // withMeta attaches source-position metadata to the predicate, which has no effect on
        // which matches are kept. filter is lazy, so the predicate runs only as the result is
        // consumed.
        return filterFn.invoke((object)((clojure.lang.IObj)(object)(clojure.lang.IObj)(object)predicate).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
            LineKey, (object)44, ColumnKey, (object)14, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
                StartLineKey, (object)44, StartColumnKey, (object)14, EndLineKey, (object)46, EndColumnKey, (object)112
            })
        })), matches);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
