/*
 * Registers the :declare-result method of the ending-advance multimethod. The method turns the
 * state into a map, optionally runs with-players-chong-guan on it, merges a freshly computed
 * summary into :summary, and chooses the next act. If a non-empty chong-guan queue results, the
 * queue is stored as a vector, the summary's independence records are reset and
 * :declare-chong-guan follows; otherwise :declare-end follows. Vars are resolved once in the
 * static constructor but dereferenced on every call, so redefined functions take effect, and eval
 * needs ending-advance to already hold a MultiFn.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareResultAdvance : AFunction
{
    #region Keyword/Symbol/Var declarations
internal static Keyword BossKey;
internal static Keyword IndependenceKey;
internal static Keyword ChongGuanQueueKey;
internal static Keyword NextPosKey;
internal static Keyword AdminPosKey;
internal static Keyword PlayersChongGuanKey;
internal static Keyword RecordsKey;
internal static Keyword SummaryKey;
internal static Keyword DeclareEndKey;
internal static Keyword NextActKey;
internal static Keyword DeclareChongGuanKey;
internal static Keyword ChongGuanKey;
internal static Keyword PlayersNumKey;
internal static Var MergeVar;
internal static Var ComputeSummaryVar;
internal static Var UpdateVar;
internal static Var AssocVar;
internal static Var SeqVar;
internal static Var SeqPredicateVar;
internal static Var VecVar;
internal static Var ChongGuanQueueVar;
internal static Var WithPlayersChongGuanVar;
internal static Var AssocInVar;

        #endregion

    #region Constructors

    static DeclareResultAdvance()
    {
        BossKey = RT.keyword(null, "boss");
        IndependenceKey = RT.keyword(null, "independence");
        ChongGuanQueueKey = RT.keyword(null, "chong-guan-queue");
        NextPosKey = RT.keyword(null, "next-pos");
        AdminPosKey = RT.keyword(null, "admin-pos");
        PlayersChongGuanKey = RT.keyword(null, "players-chong-guan");
        RecordsKey = RT.keyword(null, "records");
        SummaryKey = RT.keyword(null, "summary");
        DeclareEndKey = RT.keyword(null, "declare-end");
        NextActKey = RT.keyword(null, "next-act");
        DeclareChongGuanKey = RT.keyword(null, "declare-chong-guan");
        ChongGuanKey = RT.keyword(null, "chong-guan");
        PlayersNumKey = RT.keyword(null, "players-num");
        MergeVar = RT.var("clojure.core", "merge");
        ComputeSummaryVar = RT.var("nornerio.eqw.ending", "compute-summary");
        UpdateVar = RT.var("clojure.core", "update");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        VecVar = RT.var("clojure.core", "vec");
        ChongGuanQueueVar = RT.var("nornerio.eqw.ending", "chong-guan-queue");
        WithPlayersChongGuanVar = RT.var("nornerio.eqw.ending", "with-players-chong-guan");
        AssocInVar = RT.var("clojure.core", "assoc-in");
    }

    public DeclareResultAdvance()
    {
    }

    #endregion

    public override object invoke(object state, object _move)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // When state arrives as a seq rather than a map, its alternating items are built into a
        // hash map, so (:boss 1 :chong-guan true) becomes {:boss 1, :chong-guan true}; a map
        // passes through unchanged.
        object stateMap = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)state))) : state);
        object adminPos = RT.get(stateMap, AdminPosKey);
        object chongGuan = RT.get(stateMap, ChongGuanKey);
        object boss = RT.get(stateMap, BossKey);
        object playersNum = RT.get(stateMap, PlayersNumKey);
        // This is Clojure truthiness: only nil and false count as absent, so 0 or an empty
        // collection still enables the chong-guan branch.
        bool hasChongGuan = (chongGuan is bool) ? (bool)chongGuan : (chongGuan != null);

        // with-players-chong-guan runs before compute-summary, so the summary and the queue both
        // see the prepared state; without chong-guan the map is used as is.
        object prepared = hasChongGuan ? ((IFn)WithPlayersChongGuanVar.getRawRoot()).invoke(stateMap) : stateMap;
        object summary = ((IFn)ComputeSummaryVar.getRawRoot()).invoke(prepared);
        // The queue is nil when chong-guan is off; seq turns both nil and an empty queue into
        // null, and queueSeq alone decides the three branches below.
        object queue = hasChongGuan ? ((IFn)ChongGuanQueueVar.getRawRoot()).invoke(((IFn)PlayersChongGuanKey).invoke(prepared), boss, playersNum) : null;
        ISeq queueSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(queue);
        IFn assoc = (IFn)AssocVar.getRawRoot();

        // update with merge keeps existing :summary entries and lets computed ones overwrite
        // matching keys, e.g. {:a 1} merged with {:a 2 :b 3} gives {:a 2 :b 3}.
        object merged = ((IFn)UpdateVar.getRawRoot()).invoke(prepared, SummaryKey, MergeVar.getRawRoot(), summary);
        object withQueue = (queueSeq != null) ? ((IFn)AssocVar.getRawRoot()).invoke(merged, ChongGuanQueueKey, ((IFn)VecVar.getRawRoot()).invoke(queue)) : merged;
        // Sets [:summary :independence :records] to [[]], a vector holding one empty vector, and
        // creates the intermediate maps if they are absent.
        object withRecords = (queueSeq != null)
            ? ((IFn)AssocInVar.getRawRoot()).invoke(withQueue, (APersistentVector)RT.vector(new object[]{SummaryKey, IndependenceKey, RecordsKey}), (APersistentVector)RT.vector(new object[]{PersistentVector.EMPTY}))
            : withQueue;

        // next-pos always becomes the admin-pos read from the original state. For example, queue
        // (2 0) yields :chong-guan-queue [2 0] and :next-act :declare-chong-guan; a nil or empty
        // queue yields :declare-end.
        return assoc.invoke(withRecords,
                            NextActKey,
                            (queueSeq != null) ? DeclareChongGuanKey : DeclareEndKey,
                            NextPosKey,
                            adminPos);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
        }

        return false;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_53
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-advance").getRawRoot()).addMethod(Keyword.intern(null, "declare-result"), new DeclareResultAdvance());
        }
    }
}
