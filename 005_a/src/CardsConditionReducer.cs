/// <summary>
/// Two-argument fn over a match's card conditions: reads the :cards-cond :filter entries and
/// reduces them, stopping early through reduced.
/// </summary>
public class CardsConditionReducer : clojure.lang.AFunction {
    /// <summary>
    /// Keywords interned once; CardsCondKey and FilterKey form the [:cards-cond :filter] path read
    /// below.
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
    /// Vars resolved once; the current root is read at call time through getRawRoot.
    /// </summary>
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SubMapVar;
    internal static clojure.lang.Var ReducedVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var NotEqualsVar;
    static CardsConditionReducer()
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
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
        ReducedVar = clojure.lang.RT.var("clojure.core", "reduced");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }
    public CardsConditionReducer()
    {
    }

    /// <summary>
    /// find-match-cards: the hand cards that fill a match's [:cards-cond :filter], one card per
    /// card filter, or nil when the hand cannot fill them all.
    /// </summary>
    public override object invoke(object cards, object match)
    {
        // conds is the sequence of card filters; a match without [:cards-cond :filter] gives nil.
        object conds = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(match, clojure.lang.RT.vector(CardsCondKey, FilterKey));
        // Starts from an empty vector, and MatchCardsReducer, which holds the hand, appends one
        // card per filter or ends the reduce with nil.
        object picked = ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new MatchCardsReducer { cards = cards }, clojure.lang.PersistentVector.EMPTY, conds);
        // nil means some filter found no free card. Example: two filters each asking for a 5
        // against a hand with one 5 yields nil, while a hand with two different 5s yields a
        // two-card vector. With nil conds the empty vector is returned, since both counts are
        // zero.
        return picked != null && clojure.lang.RT.count(picked) == clojure.lang.RT.count(conds) ? picked : null;
    }
    /// <summary>
    /// Only a call with exactly two arguments is accepted.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
