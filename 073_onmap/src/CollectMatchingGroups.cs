/*
 * Collects matches from the output of -occurrences of om. AtLeastPredicate with n filters that
 * output, and mapcat expands each kept element through -nums-equal against om. The flattened
 * result is then reduced with -sorted partially applied to om, seeded with null. Each call builds
 * its own predicate closures, so concurrent calls do not share om or n.
 */
using clojure.lang;

public class CollectMatchingGroups : clojure.lang.AFunction
{
    internal static Var NumsEqualVar;
    internal static Var SortedVar;
    internal static Var ReduceVar;
    internal static Var PartialVar;
    internal static Var FilterVar;
    internal static Var OccurrencesVar;
    internal static Var MapcatVar;
    
    static CollectMatchingGroups()
    {
        NumsEqualVar = RT.var("norsavel.poker-utils.combination.onmap", "-nums-equal");
        SortedVar = RT.var("norsavel.poker-utils.combination.onmap", "-sorted");
        ReduceVar = RT.var("clojure.core", "reduce");
        PartialVar = RT.var("clojure.core", "partial");
        FilterVar = RT.var("clojure.core", "filter");
        OccurrencesVar = RT.var("norsavel.poker-utils.combination.onmap", "-occurrences");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    public CollectMatchingGroups()
    {
    }
    public override object invoke(object om, object n)
    {
        // Because the seed is null, the first step is (-sorted om nil x). An empty filtered
        // sequence returns null without -sorted ever being called.
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        object sorted = ((IFn)PartialVar.getRawRoot()).invoke(SortedVar.getRawRoot(), om);
        IFn mapcat = (IFn)MapcatVar.getRawRoot();
        NumsEqualsPredicate numsEqual = new NumsEqualsPredicate();
        numsEqual.om = om;
        IFn filter = (IFn)FilterVar.getRawRoot();
        AtLeastPredicate atLeast = new AtLeastPredicate();
        atLeast.n = n;
        // filter and mapcat are lazy, so -occurrences is called right away, but the predicates run
        // only as reduce consumes the sequence.
        return reduce.invoke(sorted, (object)null, (object)mapcat.invoke((object)numsEqual, (object)filter.invoke((object)atLeast, (object)((IFn)OccurrencesVar.getRawRoot()).invoke(om))));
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
