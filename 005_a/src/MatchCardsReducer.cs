/// <summary>
/// Reducing fn for CardsConditionReducer: given the vector of cards picked so far and one card
/// filter, it appends a matching free card from the captured hand or ends the whole reduce with
/// nil. Picking is greedy: each filter takes the first free card in hand order, and earlier choices
/// are never revisited.
/// </summary>
public class MatchCardsReducer : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SubMapVar;
    internal static clojure.lang.Var ReducedVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var NotEqualsVar;
    /// <summary>
    /// The hand searched at every step; the creator sets it before the reduce starts.
    /// </summary>
    internal object cards;
    static MatchCardsReducer()
    {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        SubMapVar = clojure.lang.RT.var("nornerio.gd.core", "sub-map?");
        ReducedVar = clojure.lang.RT.var("clojure.core", "reduced");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
    }
    public MatchCardsReducer()
    {
    }

    /// <summary>
    /// Picks for one card filter the first hand card it describes that is not picked yet; when
    /// none is left the search stops with nil.
    /// </summary>
    public override object invoke(object picked, object filter)
    {
        // filter is lazy, so first stops at the first acceptable card; a fresh PickableCard
        // captures the current picked vector for this step.
        object card = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new PickableCard { Filter = filter, Picked = picked }, cards));
        // reduced(nil) stops reduce at once, so later filters are not tried and the whole result
        // becomes nil; otherwise conj appends to the picked vector.
        return card == null ? ((clojure.lang.IFn)ReducedVar.getRawRoot()).invoke(null) : ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(picked, card);
    }

    /// <summary>
    /// Card test for one step: the card must fit Filter and differ from every card in Picked.
    /// </summary>
    class PickableCard : clojure.lang.AFunction
    {
        internal object Filter, Picked;
        public override object invoke(object card)
        {
            // sub-map? is called with the filter first and the card second; a falsy answer rejects
            // the card.
            if (!clojure.lang.RT.booleanCast(((clojure.lang.IFn)SubMapVar.getRawRoot()).invoke(Filter, card))) return false;
            // Cards are compared by value with not=, not by reference, so a card equal to any
            // picked card is rejected.
            for (clojure.lang.ISeq s = clojure.lang.RT.seq(Picked); s != null; s = s.next())
                if (!clojure.lang.RT.booleanCast(((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(s.first(), card))) return false;
            return true;
        }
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
