/*
 * Per-index step for keep-indexed in ExtendReplaceOne. The fields hold the full filter list, the
 * replace list and the universal match, shared by every call.
 */
using clojure.lang;

public class ReplaceConditionClosure : AFunction
{
    internal static Keyword FilterCondsKey, ReplaceCondsKey;
    internal static Var VecVar, ConjVar, AssocVar, NotEqualsVar;
    internal object UnivMatch;
    internal object FilterConds;
    internal object ReplaceConds;
    static ReplaceConditionClosure()
    {
        FilterCondsKey = Keyword.intern((string)null, "filter-conds");
        ReplaceCondsKey = Keyword.intern((string)null, "replace-conds");
        VecVar = RT.var("clojure.core", "vec");
        ConjVar = RT.var("clojure.core", "conj");
        AssocVar = RT.var("clojure.core", "assoc");
        NotEqualsVar = RT.var("clojure.core", "not=");
    }
    public override object invoke(object index, object cond)
    {
        object not_univ = ((IFn)NotEqualsVar.getRawRoot()).invoke(cond, UnivMatch);
        // For a cond not equal to UnivMatch, the filter list is copied to a vector so assoc by
        // index works on any sequence, and that index is set to UnivMatch. The pair [UnivMatch
        // cond] is conj'd onto ReplaceConds. For the universal match itself the result is nil,
        // which keep-indexed skips.
        return (not_univ is bool ? (bool)not_univ : not_univ != null) ? RT.mapUniqueKeys(new object[] {FilterCondsKey, ((IFn)AssocVar.getRawRoot()).invoke(((IFn)VecVar.getRawRoot()).invoke(FilterConds), index, UnivMatch), ReplaceCondsKey, ((IFn)ConjVar.getRawRoot()).invoke(ReplaceConds, RT.vector(new object[] {UnivMatch, cond}))}) : null;
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
