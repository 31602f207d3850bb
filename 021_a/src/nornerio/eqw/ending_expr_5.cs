/*
 * Builds the chong-guan-info multimethod of nornerio.eqw.ending and four of its methods. The
 * multimethod dispatches on the first element of a rule vector. ending_expr_6, 8, 11 and 13 add
 * the :count, :pair, :if and :order methods, each a four-argument function of rule, context,
 * dispatch and options. :count and :pair read each player's :pairs and :singles groups from the
 * context's values and return a map of :count and :cards. :if and :order evaluate nested rules by
 * calling back into chong-guan-info, :if through calc-chong-guan and compare-fn-map, and :order
 * through append-chong-guan. ending_expr_5 must create the multimethod before any method is added.
 */
using clojure.lang;
using Magic;

/// <summary>
/// Dispatch function of chong-guan-info. It returns (first rule), so [:pair ...] selects the :pair
/// method, and it ignores the other three arguments. Only the four-argument arity exists, the same
/// as the methods'.
/// </summary>
public class FirstItemFunction : AFunction
{

    internal static Var FirstVar;

    static FirstItemFunction()
    {
        FirstVar = RT.var("clojure.core", "first");
    }

    public FirstItemFunction()
    {
    }

    public override object invoke(object rule, object context, object dispatch, object options)
    {
        return ((IFn)FirstVar.getRawRoot()).invoke(rule);
    }

    public override bool HasArity(int n)
    {
        if (n != 4)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_5
    {
        
        /// <summary>
        /// setMeta runs on every eval, but the MultiFn is built only when the Var has no root or
        /// its root is not a MultiFn.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.ending", "chong-guan-info");
            v.setMeta(((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "计算冲关籹和冲关牌", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"))));
            Var old_meta_v = v;
            // Running this eval again over an existing multimethod therefore keeps the methods
            // already added to it instead of replacing it with an empty one.
            bool should_eval = !(old_meta_v.hasRoot() && (old_meta_v.deref() is MultiFn));
            Var result = null;
            if (should_eval)
            {
                result = RT.var("nornerio.eqw.ending", "chong-guan-info");
                // The MultiFn is named chong-guan-info and dispatches through a FirstItemFunction
                // carrying source-span metadata. When no method matches, it falls back to the
                // method stored under :default. It receives the global-hierarchy Var itself as its
                // hierarchy reference.
                result.bindRoot(new MultiFn("chong-guan-info", (IFn)((IObj)(new FirstItemFunction())).withMeta(((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "line"), 85, Keyword.intern(null, "column"), 4, Keyword.intern(null, "source-span"), ((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 85, Keyword.intern(null, "start-column"), 4, Keyword.intern(null, "end-line"), 86, Keyword.intern(null, "end-column"), 18)
                    ))
                )))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                result.setMeta(((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "计算冲关籹和冲关牌", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"))));
            }
            else
            {
                result = null;
            }
        }
    }
}

public class PairsSelector : AFunction
{

    internal static Keyword PairsKey;
    internal static Var SecondVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    internal static Var MapcatVar;

    static PairsSelector()
    {
        PairsKey = Keyword.intern(null, "pairs");
        SecondVar = RT.var("clojure.core", "second");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public PairsSelector()
    {
    }

    /// <summary>
    /// Takes one player, either a map or a seq of alternating keys and values turned into a map,
    /// and returns (mapcat second (:pairs player)). For example, :pairs {5 [[a b]] 7 [[c d]]} gives
    /// ([a b] [c d]). A missing :pairs gives an empty seq.
    /// </summary>
    public override object invoke(object player)
    {
        object player_1 = player;
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(player_1);
        object playerMap = (isSeq is bool ? (bool)isSeq : !(isSeq == null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)player_1))) : player_1;
        object pairs = RT.get(playerMap, (object)PairsKey);
        return ((IFn)MapcatVar.getRawRoot()).invoke(SecondVar.getRawRoot(), pairs);
    }
    
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        }

        return true;
    }
}

public class SinglesSelector : AFunction
{

    internal static Keyword SinglesKey;
    internal static Var SecondVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    internal static Var MapcatVar;

    static SinglesSelector()
    {
        SinglesKey = Keyword.intern(null, "singles");
        SecondVar = RT.var("clojure.core", "second");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public SinglesSelector()
    {
    }

    /// <summary>
    /// Works like PairsSelector but over :singles. CountRule counts each element yielded here as
    /// one card, and each PairsSelector element as two.
    /// </summary>
    public override object invoke(object player)
    {
        object player_1 = player;
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(player_1);
        object playerMap = (isSeq is bool ? (bool)isSeq : !(isSeq == null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)player_1))) : player_1;
        object singles = RT.get(playerMap, (object)SinglesKey);
        return ((IFn)MapcatVar.getRawRoot()).invoke(SecondVar.getRawRoot(), singles);
    }
    
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        }

        return true;
    }
}

public class CountRule : AFunction
{

    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword SinglesKey;
    internal static Keyword DefaultKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword PairsKey;
    internal static Keyword CountKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var IsMapVar;
    internal static Var ValsVar;
    internal static Var SecondVar;
    internal static Var IdentityVar;
    internal static Var ConcatVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var AddVar;
    internal static Var IsSeqVar;
    internal static Var NotEqualVar;
    internal static Var MultiplyVar;
    internal static Var MapcatVar;

    static CountRule()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        SinglesKey = Keyword.intern(null, "singles");
        DefaultKey = Keyword.intern(null, "default");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        PairsKey = Keyword.intern(null, "pairs");
        CountKey = Keyword.intern(null, "count");
        CardsKey = Keyword.intern(null, "cards");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        IsMapVar = RT.var("clojure.core", "map?");
        ValsVar = RT.var("clojure.core", "vals");
        SecondVar = RT.var("clojure.core", "second");
        IdentityVar = RT.var("clojure.core", "identity");
        ConcatVar = RT.var("clojure.core", "concat");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        AddVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
        MultiplyVar = RT.var("clojure.core", "*");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public CountRule()
    {
    }

    /// <summary>
    /// Method for rules of the form [:count table]. The table is called like a function on the
    /// total card count, so a map of totals to counts works, and a result that is itself a map is
    /// narrowed again by the number of pair groups.
    /// </summary>
    public override object invoke(object rule, object context, object dispatch, object options)
    {
        object ruleVec = rule;
        object len = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)0L, null);
        object cards = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)1L, null);
        // One player map for each value of the context; the context's keys are not used.
        object player_pairs = ((IFn)ValsVar.getRawRoot()).invoke(context);
        object pair_starts = ((IFn)MapcatVar.getRawRoot()).invoke((object)((IObj)(object)(new PairsSelector())).withMeta(((APersistentMap)(RT.mapUniqueKeys(LineKey, 96, ColumnKey, 24, SourceSpanKey, ((APersistentMap)(RT.mapUniqueKeys(StartLineKey, 96, StartColumnKey, 24, EndLineKey, 96, EndColumnKey, 67)
        )))))), player_pairs);
        // pair_count is the number of pair groups over all players. It also serves as the key for
        // the second lookup further down.
        int pair_count = RT.count(pair_starts);
        object single_starts = ((IFn)MapcatVar.getRawRoot()).invoke((object)((IObj)(object)(new SinglesSelector())).withMeta(((APersistentMap)(RT.mapUniqueKeys(LineKey, 98, ColumnKey, 26, SourceSpanKey, ((APersistentMap)(RT.mapUniqueKeys(StartLineKey, 98, StartColumnKey, 26, EndLineKey, 98, EndColumnKey, 73)
        )))))), player_pairs);
        // Each pair group counts as two cards and each single as one: 3 pair groups and 2 singles
        // give 2*3+2 = 8.
        long type_count = 2L * pair_count + RT.count(single_starts);
        // The table is invoked with (type_count, 0), so a map table returns its entry for the
        // total, or 0 when the total is not listed.
        object count_result = ((IFn)cards).invoke((object)type_count, (object)0L);
        object isMap = ((IFn)IsMapVar.getRawRoot()).invoke(count_result);
        // A map result is looked up again by pair_count, falling back to its :default entry; any
        // other result is the count itself. Example: table {8 {3 2 :default 1}} with 3 pair groups
        // and 2 singles gives {3 2 :default 1} and then 2.
        object chong_guan_count = (isMap is bool ? (bool)isMap : !(isMap == null)) ? (object)RT.get(count_result, (object)pair_count, (object)((IFn)(object)DefaultKey).invoke(count_result)) : count_result;
        APersistentMap chongGuanInfo = (APersistentMap)(RT.mapUniqueKeys(CountKey, chong_guan_count, CardsKey, PersistentVector.EMPTY));
        object x = ((IFn)NotEqualVar.getRawRoot()).invoke((object)0L, chong_guan_count);
        // A non-zero count also fills :cards: the pair groups are flattened into their cards and
        // placed ahead of the singles. A count of 0 returns :cards [].
        return (x is bool ? (bool)x : !(x == null)) ? (object)((IFn)AssocVar.getRawRoot()).invoke((object)chongGuanInfo, (object)CardsKey, (object)((IFn)ConcatVar.getRawRoot()).invoke((object)((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), pair_starts), single_starts)) : chongGuanInfo;
    }
    
    public override bool HasArity(int n)
    {
        if (n != 4)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_6
    {
        
        /// <summary>
        /// Registers CountRule under :count. The cast throws unless ending_expr_5 has already bound
        /// chong-guan-info to a MultiFn.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)(object)RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(Keyword.intern(null, "count"), new CountRule());
        }
    }
    
    public static class ending_expr_7
    {
        
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Reduce step for PairRule. Each entry is [group-key table]. The table is called with the number
/// of groups stored under group-key in GroupMap, and a false or nil result returns the accumulator
/// unchanged.
/// </summary>
public class TakeCardsReducer : AFunction
{

    internal static Keyword PairsCountKey;
    internal static Keyword CountKey;
    internal static Keyword CardsKey;
    internal static Keyword PointKey;
    internal static Var NthVar;
    internal static Var IdentityVar;
    internal static Var UpdateVar;
    internal static Var ConcatVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var AddVar;
    internal static Var IsSeqVar;
    internal static Var TakeVar;
    internal static Var MapcatVar;
    
    /// <summary>
    /// The merged :pairs map of all players. PairRule sets it before the reduce starts, and every
    /// step reads it.
    /// </summary>
    internal object GroupMap;
    
    static TakeCardsReducer()
    {
        PairsCountKey = Keyword.intern(null, "pairs-count");
        CountKey = Keyword.intern(null, "count");
        CardsKey = Keyword.intern(null, "cards");
        PointKey = Keyword.intern(null, "point");
        NthVar = RT.var("clojure.core", "nth");
        IdentityVar = RT.var("clojure.core", "identity");
        UpdateVar = RT.var("clojure.core", "update");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        AddVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
        TakeVar = RT.var("clojure.core", "take");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public TakeCardsReducer()
    {
    }

    public override object invoke(object result, object entry)
    {
        object entry_1 = entry;
        object x = ((IFn)NthVar.getRawRoot()).invoke(entry_1, (object)0L, null);
        object cards = ((IFn)NthVar.getRawRoot()).invoke(entry_1, (object)1L, null);
        object cards_1 = RT.get(GroupMap, x);
        int len = RT.count(cards_1);
        // For a map table, len selects the entry. A group key absent from GroupMap gives len 0.
        object matched = ((IFn)cards).invoke((object)len);
        if (!(matched is bool ? (bool)matched : !(matched == null)))
        {
            return result;
        }
        else
        {
            object value = matched;
            object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(value);
            object valueMap = (isSeq is bool ? (bool)isSeq : !(isSeq == null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)value))) : value;
            object point = RT.get(valueMap, (object)PointKey);
            // :pairs-count limits how many groups are taken and defaults to all of them.
            object pairsCards = RT.get(valueMap, (object)PairsCountKey, (object)RT.count(cards_1));
            // Adds :point to :count and appends the taken groups, flattened into single cards, to
            // :cards. Example: with GroupMap {5 ([a b] [c d])}, the entry [5 {2 {:point 3
            // :pairs-count 1}}] applied to {:count 0 :cards []} gives {:count 3 :cards (a b)}.
            return ((IFn)UpdateVar.getRawRoot()).invoke((object)((IFn)UpdateVar.getRawRoot()).invoke(result, (object)CountKey, AddVar.getRawRoot(), point), (object)CardsKey, ConcatVar.getRawRoot(), (object)((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), (object)((IFn)TakeVar.getRawRoot()).invoke(pairsCards, cards_1)));
        }
    }
    
    public override bool HasArity(int n)
    {
        if (n != 2)
        {
            return false;
        }

        return true;
    }
}

public class PairRule : AFunction
{

    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword PairsKey;
    internal static Keyword PairsCountKey;
    internal static Keyword CountKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PointKey;
    internal static Var NthVar;
    internal static Var ApplyVar;
    internal static Var ValsVar;
    internal static Var IdentityVar;
    internal static Var UpdateVar;
    internal static Var ReduceVar;
    internal static Var ConcatVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var CountVar;
    internal static Var AddVar;
    internal static Var IsSeqVar;
    internal static Var TakeVar;
    internal static Var MergeWithVar;
    internal static Var MapcatVar;

    static PairRule()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        PairsKey = Keyword.intern(null, "pairs");
        PairsCountKey = Keyword.intern(null, "pairs-count");
        CountKey = Keyword.intern(null, "count");
        CardsKey = Keyword.intern(null, "cards");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        PointKey = Keyword.intern(null, "point");
        NthVar = RT.var("clojure.core", "nth");
        ApplyVar = RT.var("clojure.core", "apply");
        ValsVar = RT.var("clojure.core", "vals");
        IdentityVar = RT.var("clojure.core", "identity");
        UpdateVar = RT.var("clojure.core", "update");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        CountVar = RT.var("clojure.core", "count");
        AddVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
        TakeVar = RT.var("clojure.core", "take");
        MergeWithVar = RT.var("clojure.core", "merge-with");
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    
    public PairRule()
    {
    }

    /// <summary>
    /// Method for rules of the form [:pair entries]. The entries are reduced from {:count 0 :cards
    /// []}, so each matching entry adds its points and cards, and an empty entries collection
    /// returns that start map.
    /// </summary>
    public override object invoke(object rule, object context, object dispatch, object options)
    {
        object ruleVec = rule;
        object len = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)0L, null);
        object cards = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)1L, null);
        object player_pairs = ((IFn)ValsVar.getRawRoot()).invoke(context);
        // merge-with concat joins the players' :pairs maps, putting groups under the same key into
        // one list: {5 [p1]} and {5 [p2] 7 [p3]} become {5 (p1 p2) 7 [p3]}.
        object all_pairs = ((IFn)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), (object)((IFn)MapVar.getRawRoot()).invoke((object)PairsKey, player_pairs));
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        // A new reducer is created on each call, so GroupMap belongs to this call alone.
        TakeCardsReducer reducer = new TakeCardsReducer();
        reducer.GroupMap = all_pairs;
        // When the entries are a map, the reduce walks its key/value pairs, and each pair becomes
        // one [group-key table] entry.
        return reduce.invoke((object)((IObj)(object)reducer).withMeta(((APersistentMap)(RT.mapUniqueKeys(LineKey, 136, ColumnKey, 14, SourceSpanKey, ((APersistentMap)(RT.mapUniqueKeys(StartLineKey, 136, StartColumnKey, 14, EndLineKey, 143, EndColumnKey, 28)
        )))))), (object)((APersistentMap)(RT.mapUniqueKeys(CountKey, 0L, CardsKey, PersistentVector.EMPTY))), cards);
    }
    
    public override bool HasArity(int n)
    {
        if (n != 4)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_8
    {
        
        /// <summary>
        /// Registers PairRule under :pair on the multimethod that ending_expr_5 created.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)(object)RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(Keyword.intern(null, "pair"), new PairRule());
        }
    }
    
    public static class ending_expr_9
    {
        
        public static void eval()
        {
        }
    }
    
    public static class ending_expr_10
    {
        
        /// <summary>
        /// Maps the six comparison keywords to the clojure.core functions found at this moment, and
        /// marks the Var private in its metadata. IfRule invokes this map with an operator keyword,
        /// so an operator outside these six gives nil.
        /// </summary>
        public static void eval()
        {
            Var v = RT.var("nornerio.eqw.ending", "compare-fn-map");
            v.bindRoot(((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, ">"), RT.var("clojure.core", ">").getRawRoot(), Keyword.intern(null, "<"), RT.var("clojure.core", "<").getRawRoot(), Keyword.intern(null, ">="), RT.var("clojure.core", ">=").getRawRoot(), Keyword.intern(null, "<="), RT.var("clojure.core", "<=").getRawRoot(), Keyword.intern(null, "="), RT.var("clojure.core", "=").getRawRoot(), Keyword.intern(null, "not="), RT.var("clojure.core", "not=").getRawRoot()))
            ));
            v.setMeta(((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "private"), Constants.True, Keyword.intern(null, "doc"), "将比较操作符关键字映射到对应函数，用于替代 resolve", Keyword.intern(null, "source-span"), ((APersistentMap)(RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 166, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 168, Keyword.intern(null, "end-column"), 45)
                    )), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 166, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"))
            ));
        }
    }
}

public class IfRule : AFunction
{

    internal static Keyword CountKey;
    internal static Var NthVar;
    internal static Var ChongGuanInfoVar;
    internal static Var CompareFnMapVar;
    internal static Var CalcChongGuanVar;

    static IfRule()
    {
        CountKey = Keyword.intern(null, "count");
        NthVar = RT.var("clojure.core", "nth");
        ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
        CompareFnMapVar = RT.var("nornerio.eqw.ending", "compare-fn-map");
        CalcChongGuanVar = RT.var("nornerio.eqw.ending", "calc-chong-guan");
    }

    public IfRule()
    {
    }

    /// <summary>
    /// Method for rules of the form [:if [op sub-rule threshold] then-rule else-rule]. Example:
    /// [:if [:&gt;= r 2] a b] evaluates a when r's :count is 2 or more, and b otherwise.
    /// </summary>
    public override object invoke(object rule, object context, object dispatch, object options)
    {
        object ruleVec = rule;
        object kind = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)0L, null);
        object condition = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)1L, null);
        object consequence = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)2L, null);
        object alternative = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)3L, null);
        object cmp_op = ((IFn)NthVar.getRawRoot()).invoke(condition, (object)0L, null);
        object sub_rule = ((IFn)NthVar.getRawRoot()).invoke(condition, (object)1L, null);
        object threshold = ((IFn)NthVar.getRawRoot()).invoke(condition, (object)2L, null);
        // With an operator missing from the map, cmp_fn is nil, and invoking it on the next line
        // fails.
        object cmp_fn = ((IFn)CompareFnMapVar.getRawRoot()).invoke(cmp_op);
        // calc-chong-guan receives dispatch, the sub-rule and options, not the context, and its
        // :count is compared with threshold. It is read with deref, which returns a thread-local
        // binding when one exists; the other Vars are read through their roots.
        object result = ((IFn)cmp_fn).invoke((object)((IFn)(object)CountKey).invoke((object)((IFn)(object)CalcChongGuanVar.deref()).invoke(dispatch, sub_rule, options)), threshold);
        // The chosen branch is a full rule, evaluated again through chong-guan-info with the same
        // four arguments, so :if rules can nest.
        return (result is bool ? (bool)result : !(result == null)) ? (object)((IFn)ChongGuanInfoVar.getRawRoot()).invoke(consequence, context, dispatch, options) : (object)((IFn)ChongGuanInfoVar.getRawRoot()).invoke(alternative, context, dispatch, options);
    }

    public override bool HasArity(int n)
    {
        if (n != 4)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_11
    {

        /// <summary>
        /// Registers IfRule under :if.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)(object)RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(Keyword.intern(null, "if"), new IfRule());
        }
    }

    public static class ending_expr_12
    {

        public static void eval()
        {
        }
    }
}

/// <summary>
/// Reduce step for OrderRule. Context, Dispatch and Options are set by OrderRule before the reduce
/// and passed unchanged to chong-guan-info for every rule.
/// </summary>
public class AppendChongGuanReducer : AFunction
{

    internal static Keyword CountKey;
    internal static Var AppendChongGuanVar;
    internal static Var ChongGuanInfoVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ReducedVar;

    internal object Context;
    internal object Dispatch;
    internal object Options;

    static AppendChongGuanReducer()
    {
        CountKey = Keyword.intern(null, "count");
        AppendChongGuanVar = RT.var("nornerio.eqw.ending", "append-chong-guan");
        ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ReducedVar = RT.var("clojure.core", "reduced");
    }

    public AppendChongGuanReducer()
    {
    }

    public override object invoke(object acc, object rule)
    {
        object info = ((IFn)ChongGuanInfoVar.getRawRoot()).invoke(rule, this.Context, this.Dispatch, this.Options);
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(info);
        // A seq result is turned into a map before :count is read.
        object infoMap = (isSeq is bool ? (bool)isSeq : !(isSeq == null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)info))) : info;
        object chongGuanInfo = infoMap;
        object count = RT.get(infoMap, (object)CountKey);
        object x = ((IFn)EqualsVar.getRawRoot()).invoke((object)0L, count);
        // A rule whose :count equals 0 ends the whole reduce through reduced, keeping the
        // accumulator as it was and skipping every later rule. Any other result is folded into the
        // accumulator by append-chong-guan.
        return (x is bool ? (bool)x : !(x == null)) ? (object)((IFn)ReducedVar.getRawRoot()).invoke(acc) : (object)((IFn)AppendChongGuanVar.getRawRoot()).invoke(acc, chongGuanInfo);
    }

    public override bool HasArity(int n)
    {
        if (n != 2)
        {
            return false;
        }

        return true;
    }
}

public class OrderRule : AFunction
{

    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CountKey;
    internal static Keyword CardsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var AppendChongGuanVar;
    internal static Var ChongGuanInfoVar;
    internal static Var ReduceVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var ReducedVar;

    static OrderRule()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        CountKey = Keyword.intern(null, "count");
        CardsKey = Keyword.intern(null, "cards");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        AppendChongGuanVar = RT.var("nornerio.eqw.ending", "append-chong-guan");
        ChongGuanInfoVar = RT.var("nornerio.eqw.ending", "chong-guan-info");
        ReduceVar = RT.var("clojure.core", "reduce");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        ReducedVar = RT.var("clojure.core", "reduced");
    }

    public OrderRule()
    {
    }

    /// <summary>
    /// Method for rules of the form [:order rules]. Rules are applied in order, starting from
    /// {:count 0 :cards []}. Example: with rules [r1 r2 r3], where r1 gives :count 2 and r2 gives
    /// :count 0, the result is append-chong-guan of the start map and r1's info, and r3 is never
    /// evaluated. An empty rule list returns the start map.
    /// </summary>
    public override object invoke(object rule, object context, object dispatch, object options)
    {
        object ruleVec = rule;
        object acc = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)0L, null);
        object rules = ((IFn)NthVar.getRawRoot()).invoke(ruleVec, (object)1L, null);
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        // A new reducer is created on each call, so its Context, Dispatch and Options belong to
        // this call only.
        AppendChongGuanReducer reducer = new AppendChongGuanReducer();
        reducer.Context = context;
        reducer.Dispatch = dispatch;
        reducer.Options = options;
        return reduce.invoke((object)((IObj)(object)reducer).withMeta(((APersistentMap)(RT.mapUniqueKeys(LineKey, 215, ColumnKey, 12, SourceSpanKey, ((APersistentMap)(RT.mapUniqueKeys(StartLineKey, 215, StartColumnKey, 12, EndLineKey, 219, EndColumnKey, 48)
        )))))), (object)((APersistentMap)(RT.mapUniqueKeys(CountKey, 0L, CardsKey, PersistentVector.EMPTY))), rules);
    }

    public override bool HasArity(int n)
    {
        if (n != 4)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_13
    {

        /// <summary>
        /// Registers OrderRule under :order. Its nested rules dispatch through chong-guan-info, so
        /// they can use any registered method, including :order itself.
        /// </summary>
        public static void eval()
        {
            ((MultiFn)(object)RT.var("nornerio.eqw.ending", "chong-guan-info").getRawRoot()).addMethod(Keyword.intern(null, "order"), new OrderRule());
        }
    }

    public static class ending_expr_14
    {

        public static void eval()
        {
        }
    }
}
