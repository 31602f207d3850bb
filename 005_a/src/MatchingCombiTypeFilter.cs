/// <summary>
/// Four-argument fn that finds the hand cards filling the match through find-match-cards. It turns
/// them into combinations with cards-&gt;combis under rules, maps those with
/// combis-&gt;combi-types, and returns a lazy filter keeping only the items whose :combi-type is in
/// combiTypes.
/// </summary>
public class MatchingCombiTypeFilter : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var FindMatchCardsVar;
    internal static clojure.lang.Var CombisToTypesVar;
    internal static clojure.lang.Var CardsToCombisVar;
    internal static clojure.lang.Var FilterVar;
    static MatchingCombiTypeFilter()
    {
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        FindMatchCardsVar = clojure.lang.RT.var("nornerio.gd.robot", "find-match-cards");
        CombisToTypesVar = clojure.lang.RT.var("nornerio.gd.combination", "combis->combi-types");
        CardsToCombisVar = clojure.lang.RT.var("nornerio.gd.combination", "cards->combis");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
    }
    public MatchingCombiTypeFilter()
    {
    }
    public override object invoke(object match, object cards, object rules, object combiTypes)
    {
        clojure.lang.IFn filterFn = (clojure.lang.IFn)FilterVar.getRawRoot();
        CombiTypeSetPredicate predicate = new CombiTypeSetPredicate();
        // The predicate captures combiTypes before filter runs; since filter is lazy, the test
        // happens only as the result is read.
        predicate.combiTypes = combiTypes;
        // Innermost call first: find-match-cards(cards, match), then cards->combis(rules, found),
        // then combis->combi-types, then the filter.
        return filterFn.invoke((object)predicate, (object)((clojure.lang.IFn)CombisToTypesVar.getRawRoot()).invoke((object)((clojure.lang.IFn)CardsToCombisVar.getRawRoot()).invoke(rules, (object)((clojure.lang.IFn)FindMatchCardsVar.getRawRoot()).invoke(cards, match))));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 4)
        {
            return false;
        }
        return true;
    }
}
