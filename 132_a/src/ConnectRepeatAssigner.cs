/*
 * Deals a run of connected card values, each repeated a given number of times, as the
 * :repeat-connect method of assign-cards-by-strategy. Options are normalised, turned into a map if
 * they come back as a seq, and read for the repeat and connect counts and for optional min and max
 * bounds that *num->rank* converts. The deck's :num values go through >=-distinct with the repeat
 * count and are filtered by a RankInRange holding the bounds. first-connected then picks the run,
 * and each of its values is repeated and pulled from the deck card by card with
 * PickAndRemoveCards. The result is [picked-cards remaining-deck]; an ex-info is thrown when no
 * run is found.
 */
using clojure.lang;
using System;

public class ConnectRepeatAssigner : clojure.lang.AFunction
{
    internal static Keyword KeyNum;
    internal static Keyword KeyMinNum;
    internal static Keyword KeyStartLine;
    internal static Keyword KeySourceSpan;
    internal static Keyword KeyMaxNum;
    internal static Keyword KeyRepeatCnt;
    internal static Keyword KeyEndColumn;
    internal static Keyword KeyConnectCnt;
    internal static Keyword KeyColumn;
    internal static Keyword KeyStrategy;
    internal static Keyword KeyLine;
    internal static Keyword KeyEndLine;
    internal static Keyword KeyStartColumn;
    internal static Var MapcatVar;
    internal static Var EqualsVar;
    internal static Var NumToRankVar;
    internal static Var RepeatVar;
    internal static Var NormTypeMapVar;
    internal static Var GeDistinctVar;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var SeqPredVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var PartialVar;
    internal static Var ExInfoVar;
    internal static Var ConjVar;
    internal static Var FirstVar;
    internal static Var RemoveVar;
    internal static Var SeqVar;
    internal static Var FirstConnectedVar;

    static ConnectRepeatAssigner()
    {
        ConnectRepeatAssigner.KeyNum = Keyword.intern((string) null, "num");
        ConnectRepeatAssigner.KeyMinNum = Keyword.intern((string) null, "min-num");
        ConnectRepeatAssigner.KeyStartLine = Keyword.intern((string) null, "start-line");
        ConnectRepeatAssigner.KeySourceSpan = Keyword.intern((string) null, "source-span");
        ConnectRepeatAssigner.KeyMaxNum = Keyword.intern((string) null, "max-num");
        ConnectRepeatAssigner.KeyRepeatCnt = Keyword.intern((string) null, "repeat-cnt");
        ConnectRepeatAssigner.KeyEndColumn = Keyword.intern((string) null, "end-column");
        ConnectRepeatAssigner.KeyConnectCnt = Keyword.intern((string) null, "connect-cnt");
        ConnectRepeatAssigner.KeyColumn = Keyword.intern((string) null, "column");
        ConnectRepeatAssigner.KeyStrategy = Keyword.intern((string) null, "strategy");
        ConnectRepeatAssigner.KeyLine = Keyword.intern((string) null, "line");
        ConnectRepeatAssigner.KeyEndLine = Keyword.intern((string) null, "end-line");
        ConnectRepeatAssigner.KeyStartColumn = Keyword.intern((string) null, "start-column");
        ConnectRepeatAssigner.MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        ConnectRepeatAssigner.EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        ConnectRepeatAssigner.NumToRankVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "*num->rank*");
        ConnectRepeatAssigner.RepeatVar = clojure.lang.RT.var("clojure.core", "repeat");
        ConnectRepeatAssigner.NormTypeMapVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "norm-type-map");
        ConnectRepeatAssigner.GeDistinctVar = clojure.lang.RT.var("norsavel.poker-utils.gen", ">=-distinct");
        ConnectRepeatAssigner.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ConnectRepeatAssigner.FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        ConnectRepeatAssigner.SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        ConnectRepeatAssigner.MapVar = clojure.lang.RT.var("clojure.core", "map");
        ConnectRepeatAssigner.ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        ConnectRepeatAssigner.PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        ConnectRepeatAssigner.ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
        ConnectRepeatAssigner.ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        ConnectRepeatAssigner.FirstVar = clojure.lang.RT.var("clojure.core", "first");
        ConnectRepeatAssigner.RemoveVar = clojure.lang.RT.var("clojure.core", "remove");
        ConnectRepeatAssigner.SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        ConnectRepeatAssigner.FirstConnectedVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "first-connected");
    }

    public ConnectRepeatAssigner()
    {
    }

    /// <summary>
    /// opts is the strategy value the multimethod received and deck is the card sequence to deal
    /// from; cards are read through their :num key.
    /// </summary>
    public override object invoke(object opts, object deck)
    {
        IFn normTypeMapFn = (IFn) ConnectRepeatAssigner.NormTypeMapVar.getRawRoot();
        object rawOpts = opts;
        object normOpts = normTypeMapFn.invoke(rawOpts);
        IFn seqPredFn = (IFn) ConnectRepeatAssigner.SeqPredVar.getRawRoot();
        object seqCandidate = normOpts;
        object isSeq = seqPredFn.invoke(seqCandidate);
        // A seq from norm-type-map is read as alternating keys and values and built into a hash
        // map, so (:repeat-cnt 2) becomes {:repeat-cnt 2}; any other value is used directly as the
        // map.
        object optsMap = !(isSeq is bool ? (bool) isSeq : isSeq != null) ? normOpts : clojure.lang.PersistentHashMap.create((ISeq) (ISeq) ((IFn) ConnectRepeatAssigner.SeqVar.getRawRoot()).invoke((object) (ISeq) normOpts));
        // Both counts default to 1 only when the key is absent; a key that is present with a nil
        // value yields nil.
        object repeatCnt = clojure.lang.RT.get(optsMap, (object) ConnectRepeatAssigner.KeyRepeatCnt, (object) 1L);
        object connectCnt = clojure.lang.RT.get(optsMap, (object) ConnectRepeatAssigner.KeyConnectCnt, (object) 1L);
        object minNum = clojure.lang.RT.get(optsMap, (object) ConnectRepeatAssigner.KeyMinNum);
        object maxNum = clojure.lang.RT.get(optsMap, (object) ConnectRepeatAssigner.KeyMaxNum);
        object minValue = minNum;
        // Bounds are converted with the current binding of *num->rank* (deref, not the root),
        // called as a function. An absent bound, or one the map doesn't contain, leaves nil, which
        // RankInRange treats as no limit; for example, min-num :t gives 10.
        object minRank = object.ReferenceEquals(minValue, (object) null) ? (object) null : ((IFn) ConnectRepeatAssigner.NumToRankVar.deref()).invoke(minValue);
        object maxValue = maxNum;
        object maxRank = object.ReferenceEquals(maxValue, (object) null) ? (object) null : ((IFn) ConnectRepeatAssigner.NumToRankVar.deref()).invoke(maxValue);
        IFn firstConnectedFn = (IFn) ConnectRepeatAssigner.FirstConnectedVar.getRawRoot();
        object num = connectCnt;
        object numToRank = ConnectRepeatAssigner.NumToRankVar.deref();
        IFn filterFn = (IFn) ConnectRepeatAssigner.FilterVar.getRawRoot();
        var rankInRange = new RankInRange();
        rankInRange.MinRank = minRank;
        rankInRange.MaxRank = maxRank;
        object rankFilter = ((IObj) (object) (IObj) (object) rankInRange).withMeta((IPersistentMap) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[6]
        {
            ConnectRepeatAssigner.KeyLine,
            (object) 171,
            ConnectRepeatAssigner.KeyColumn,
            (object) 21,
            ConnectRepeatAssigner.KeySourceSpan,
            (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
            {
                ConnectRepeatAssigner.KeyStartLine,
                (object) 171,
                ConnectRepeatAssigner.KeyStartColumn,
                (object) 21,
                ConnectRepeatAssigner.KeyEndLine,
                (object) 173,
                ConnectRepeatAssigner.KeyEndColumn,
                (object) 68
            })
        }));
        object cards = deck;
        Keyword numKey = ConnectRepeatAssigner.KeyNum;
        IFn mapFn = (IFn) ConnectRepeatAssigner.MapVar.getRawRoot();
        // (map :num deck) is lazy; nothing is realised until >=-distinct and filter consume it.
        object nums = mapFn.invoke((object) numKey, cards);
        // RankInRange is applied to each value >=-distinct returns, so those values must be
        // numbers that Numbers.lte and Numbers.gte can compare with the converted bounds.
        object candidates = filterFn.invoke(rankFilter, (object) ((IFn) ConnectRepeatAssigner.GeDistinctVar.getRawRoot()).invoke(repeatCnt, nums));
        // first-connected gets the connect count, the rank map and the filtered candidates. A nil
        // result throws an ex-info "Assign cards failed" whose data holds, under :strategy, the
        // options as passed in rather than the normalised map.
        object connected = firstConnectedFn.invoke(num, numToRank, candidates);
        // For example, with connected (5 6) and repeat-cnt 2, mapcat over RepeatedSeq gives (5 5 6
        // 6). Reducing PickAndRemoveCards from [[] deck] then takes a card with :num 5 twice and a
        // card with :num 6 twice, removing each from the remaining deck as it goes.
        if (!object.ReferenceEquals(connected, (object) null))
            return (object) ((IFn) ConnectRepeatAssigner.ReduceVar.getRawRoot()).invoke((object) ((IObj) (object) (IObj) (object) new PickAndRemoveCards()).withMeta((IPersistentMap) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[6]
        {
            ConnectRepeatAssigner.KeyLine,
            (object) 180,
            ConnectRepeatAssigner.KeyColumn,
            (object) 14,
            ConnectRepeatAssigner.KeySourceSpan,
            (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
            {
                ConnectRepeatAssigner.KeyStartLine,
                (object) 180,
                ConnectRepeatAssigner.KeyStartColumn,
                (object) 14,
                ConnectRepeatAssigner.KeyEndLine,
                (object) 182,
                ConnectRepeatAssigner.KeyEndColumn,
                (object) 80
            })
        })), (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
        {
            (object) PersistentVector.EMPTY,
            deck
        }), (object) ((IFn) ConnectRepeatAssigner.MapcatVar.getRawRoot()).invoke((object) new RepeatedSeq()
    {
        // repeat-cnt reaches repeat unchanged: a count of 1 yields each connected value once, and
        // 0 yields nothing, which leaves the result as [[] deck].
        RepeatValue = repeatCnt
    }, connected));
        else
            throw (Exception) ((IFn) ConnectRepeatAssigner.ExInfoVar.getRawRoot()).invoke((object) "Assign cards failed", (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[2]
            {
                ConnectRepeatAssigner.KeyStrategy,
                opts
            }));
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
