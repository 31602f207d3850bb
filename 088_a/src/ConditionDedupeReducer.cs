/*
 * Reducing step for deduplicating match-condition maps. The accumulator keeps a set of
 * order-normalized keys under :conds-without-order and the kept maps, in arrival order, under
 * :valid-conds. A map is kept only when its key has not been seen before.
 */
using clojure.lang;

public class ConditionDedupeReducer : AFunction
{
    internal static Keyword NumKey, CondsWithoutOrderKey, FilterCondsKey, ReplaceCondsKey, ValidCondsKey;
    internal static Var SortByVar, LastVar, IsSeqVar, UpdateVar, MapVar, ConjVar, SeqVar;
    static ConditionDedupeReducer()
    {
        NumKey = Keyword.intern((string)null, "num");
        CondsWithoutOrderKey = Keyword.intern((string)null, "conds-without-order");
        FilterCondsKey = Keyword.intern((string)null, "filter-conds");
        ReplaceCondsKey = Keyword.intern((string)null, "replace-conds");
        ValidCondsKey = Keyword.intern((string)null, "valid-conds");
        SortByVar = RT.var("clojure.core", "sort-by");
        LastVar = RT.var("clojure.core", "last");
        IsSeqVar = RT.var("clojure.core", "seq?");
        UpdateVar = RT.var("clojure.core", "update");
        MapVar = RT.var("clojure.core", "map");
        ConjVar = RT.var("clojure.core", "conj");
        SeqVar = RT.var("clojure.core", "seq");
    }
    public override object invoke(object result_arg, object match_conds_arg)
    {
        object result_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(result_arg);
        // Either argument may be a seq of alternating keys and values instead of a map; such a seq
        // is turned into a hash map before any lookup.
        object result = (result_is_seq is bool ? (bool)result_is_seq : result_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)result_arg)) : result_arg;
        var conds_without_order = RT.get(result, CondsWithoutOrderKey);
        object match_is_seq = ((IFn)IsSeqVar.getRawRoot()).invoke(match_conds_arg);
        object match_conds = (match_is_seq is bool ? (bool)match_is_seq : match_is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)match_conds_arg)) : match_conds_arg;
        var filter_conds = RT.get(match_conds, FilterCondsKey);
        var replace_conds = RT.get(match_conds, ReplaceCondsKey);
        // The key is a vector of two sorted lists: the filter-conds sorted by :num, and the last
        // element of each replace-conds pair sorted by :num. Example: filter ({:num 5} {:num 3})
        // and replace ([u {:num 7}]) give [({:num 3} {:num 5}) ({:num 7})].
        var sorted_tickets = (IPersistentVector)RT.vector(new object[] {((IFn)SortByVar.getRawRoot()).invoke(NumKey, filter_conds), ((IFn)SortByVar.getRawRoot()).invoke(NumKey, ((IFn)MapVar.getRawRoot()).invoke(LastVar.getRawRoot(), replace_conds))});
        object seen = ((IFn)conds_without_order).invoke(sorted_tickets);
        // For a repeated key the accumulator comes back unchanged, so the first map with that key
        // wins. Otherwise the key joins the set and the map-converted match conditions are conj'd
        // onto :valid-conds.
        return (seen is bool ? (bool)seen : seen != null) ? result : ((IFn)UpdateVar.getRawRoot()).invoke(((IFn)UpdateVar.getRawRoot()).invoke(result, CondsWithoutOrderKey, ConjVar.getRawRoot(), sorted_tickets), ValidCondsKey, ConjVar.getRawRoot(), match_conds);
    }
    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
