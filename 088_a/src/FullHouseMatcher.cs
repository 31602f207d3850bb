/*
 * Turns an options value into a gen-match call for the :full-house type, passing on only its
 * :filter-conds and :replace-conds entries.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class FullHouseMatcher : clojure.lang.AFunction{
    static FullHouseMatcher()
    {
    }
    public override Object invoke(Object args)
    {
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        // A seq of alternating keys and values, as keyword arguments arrive, becomes a hash map;
        // any other value, normally a map, is used as it is. Missing keys yield nil.
        object arg_process = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)args)) : args;
        object filter_conds = RT.get(arg_process, FilterConditionsKey);
        object replace_conds = RT.get(arg_process, ReplaceConditionsKey);
        return ((IFn)(GenMatchVar.getRawRoot())).invoke(FullHouseKey, filter_conds, replace_conds);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    static internal Keyword FullHouseKey = RT.keyword(null, "full-house");
    static internal Keyword FilterConditionsKey = RT.keyword(null, "filter-conds");
    static internal Keyword ReplaceConditionsKey = RT.keyword(null, "replace-conds");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
}
