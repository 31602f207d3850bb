/*
 * Defines and registers functions of the nornerio.eqw.ending namespace that run the :end phase:
 * each ending_expr class's eval binds a var's root to a new function instance and then replaces
 * that var's metadata. with-players-chong-guan reads :init-cards, :bid-records and :boss from the
 * state, calls player-chong-guan once per seat through PlayerChongGuanCall, and stores the
 * resulting vector under :players-chong-guan. chong-guan-queue uses SeatOffsetMapper and
 * PositiveCountPredicate to list the seats, in turn order from the boss, whose per-seat entry has
 * a positive :count. single-player-chong-guan-score uses PointFactorScorer to turn one seat's
 * count into a points vector that sums to zero. init-phase chooses the first :next-act, end-phase?
 * reports the phase finished once :next-act is falsy, and validate-move defers to the core admin
 * check.
 */
namespace nornerio.eqw
{
    public static class ending_expr_25
    {
        /// <summary>
        /// eval only has side effects: it creates the function object, installs it as the var root
        /// and attaches metadata. Calls that resolve bid-point-at-pos by name before this runs
        /// reach an unbound var.
        /// </summary>
        public static void eval()
        {
            var fn = new LastMatchFinder();
            // bid-point-at-pos returns a seat's effective bid; when the seat bid more than once,
            // the last bid counts.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "bid-point-at-pos");
            // bindRoot replaces the root for all threads. Callers that read the root on every
            // call, such as PlayerChongGuanCall and WithPlayersChongGuanFn through getRawRoot, get
            // this instance on their next call with no need to re-resolve the var.
            var.bindRoot(fn);
            // setMeta replaces the var's whole metadata map rather than merging into it. The
            // arglists entry puts bid-records first and pos second, which is the order
            // PlayerChongGuanCall uses when it calls this var.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "bid-records"), (object)clojure.lang.Symbol.intern((string)null, "pos")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"获得指定座位的有效叫分，叫过多次取最后一次", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)500, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)505, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)70), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)500, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
namespace nornerio.eqw
{
    public static class ending_expr_26
    {
        public static void eval()
        {
        }
    }
}
/// <summary>
/// This is a closure over the state, bid records and boss. It is called once per seat with (index,
/// cards) by map-indexed in WithPlayersChongGuanFn.
/// </summary>
public class PlayerChongGuanCall : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords are interned and vars resolved once, when the type is set up. The vars' roots are
    /// still read on every call through getRawRoot, so a later rebinding of player-chong-guan,
    /// bid-point-at-pos or = is picked up without rebuilding this closure.
    /// </summary>
    static PlayerChongGuanCall()
    {
        BidPointKey = clojure.lang.Keyword.intern((string)null, "bid-point");
        IsBossKey = clojure.lang.Keyword.intern((string)null, "boss?");
        PlayerChongGuanVar = clojure.lang.RT.var("nornerio.eqw.ending", "player-chong-guan");
        BidPointAtPosVar = clojure.lang.RT.var("nornerio.eqw.ending", "bid-point-at-pos");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public PlayerChongGuanCall()
    {
    }

    /// <summary>
    /// state, BidRecords and boss come from fields that are set when the instance is created, so
    /// every seat sees the same three values and only pos and cards change between calls. The
    /// result of player-chong-guan is returned as it is and becomes that seat's element in
    /// :players-chong-guan.
    /// </summary>
    public override object invoke(object pos, object cards)
    {
        // The per-seat input to player-chong-guan is a map of this seat's last bid (from
        // bid-point-at-pos) and boss?. boss? is true only when pos equals the stored boss under
        // Clojure =.
        return ((clojure.lang.IFn)PlayerChongGuanVar.getRawRoot()).invoke((object)state, (object)clojure.lang.RT.mapUniqueKeys(BidPointKey, ((clojure.lang.IFn)BidPointAtPosVar.getRawRoot()).invoke((object)BidRecords, (object)pos), IsBossKey, ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)pos, (object)boss)), (object)cards);
    }

    /// <summary>
    /// Only two arguments are accepted, which matches the index and element that map-indexed passes
    /// for each item.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword BidPointKey;
    internal static clojure.lang.Keyword IsBossKey;
    internal static clojure.lang.Var PlayerChongGuanVar;
    internal static clojure.lang.Var BidPointAtPosVar;
    internal static clojure.lang.Var EqualsVar;
    /// <summary>
    /// Holds the destructured state map and is passed unchanged as the first argument of
    /// player-chong-guan. When the caller passed a key/value seq, this is the hash map built from
    /// it.
    /// </summary>
    internal object state;
    /// <summary>
    /// Holds the :bid-records value as read from the state. It is passed in full to
    /// bid-point-at-pos for every seat, and that function picks out the seat's own bid.
    /// </summary>
    internal object BidRecords;
    /// <summary>
    /// Holds the :boss value from the state. If :boss is missing, it is nil, no seat index is = to
    /// nil, and so boss? is false for every seat.
    /// </summary>
    internal object boss;
}
/// <summary>
/// This is the function behind with-players-chong-guan. It reads :init-cards, :bid-records and
/// :boss from the state and stores the per-seat results under :players-chong-guan.
/// </summary>
public class WithPlayersChongGuanFn : clojure.lang.AFunction
{
    /// <summary>
    /// Most of these keywords are only metadata keys (line, column, source-span) for the closure
    /// that invoke builds. The vars are resolved once here, and their roots are read at call time.
    /// </summary>
    static WithPlayersChongGuanFn()
    {
        BidPointKey = clojure.lang.Keyword.intern((string)null, "bid-point");
        IsBossKey = clojure.lang.Keyword.intern((string)null, "boss?");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        InitCardsKey = clojure.lang.Keyword.intern((string)null, "init-cards");
        BossKey = clojure.lang.Keyword.intern((string)null, "boss");
        PlayersChongGuanKey = clojure.lang.Keyword.intern((string)null, "players-chong-guan");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        BidRecordsKey = clojure.lang.Keyword.intern((string)null, "bid-records");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        PlayerChongGuanVar = clojure.lang.RT.var("nornerio.eqw.ending", "player-chong-guan");
        BidPointAtPosVar = clojure.lang.RT.var("nornerio.eqw.ending", "bid-point-at-pos");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        MapIndexedVar = clojure.lang.RT.var("clojure.core", "map-indexed");
    }

    public WithPlayersChongGuanFn()
    {
    }

    /// <summary>
    /// Accepts a single state argument, either a map or a seq of alternating keys and values, and
    /// returns that state with :players-chong-guan added. None of the other keys are changed.
    /// </summary>
    public override object invoke(object arg)
    {
        object map = arg;
        // seq? is true for lists and other seqs but false for maps and vectors, so a vector
        // argument is used as it is and is not treated as keyword arguments.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(map);
        // A seq argument (keyword-args call) is turned into a hash map before the keys are read,
        // so both a map and a flat key/value seq give the same lookups.
        object destructured = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)map)) : map;
        // The assoc at the end is applied to this destructured value rather than to arg, so a seq
        // argument comes back as a hash map with the new key added.
        object state = destructured;
        // The number of seats is taken from init-cards: map-indexed makes one call for each
        // element. If :init-cards is nil, map-indexed yields nothing and :players-chong-guan is
        // set to an empty vector.
        object initCards = clojure.lang.RT.get(destructured, (object)InitCardsKey);
        object bidRecords = clojure.lang.RT.get(destructured, (object)BidRecordsKey);
        // The boss is read here once and captured in the closure, so all seats are compared
        // against the same value.
        object boss = clojure.lang.RT.get(destructured, (object)BossKey);
        // map-indexed passes each seat's index and its dealt cards, so players-chong-guan has one
        // entry per element of init-cards, in seat order. vec makes the result eager and
        // indexable, which the queue's nth lookups depend on.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(state, (object)PlayersChongGuanKey, (object)((clojure.lang.IFn)VecVar.getRawRoot()).invoke((object)((clojure.lang.IFn)MapIndexedVar.getRawRoot()).invoke((object)new PlayerChongGuanCall { state = state, BidRecords = bidRecords, boss = boss }.withMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)LineKey, (object)(int)522, (object)ColumnKey, (object)(int)17, (object)SourceSpanKey, (object)clojure.lang.RT.mapUniqueKeys((object)StartLineKey, (object)(int)522, (object)StartColumnKey, (object)(int)17, (object)EndLineKey, (object)(int)526, (object)EndColumnKey, (object)(int)44))), (object)initCards)));
    }

    /// <summary>
    /// Only one argument is accepted, namely the state map or seq.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword BidPointKey;
    internal static clojure.lang.Keyword IsBossKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword InitCardsKey;
    internal static clojure.lang.Keyword BossKey;
    internal static clojure.lang.Keyword PlayersChongGuanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword BidRecordsKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var PlayerChongGuanVar;
    internal static clojure.lang.Var BidPointAtPosVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var VecVar;
    internal static clojure.lang.Var MapIndexedVar;
}
namespace nornerio.eqw
{
    public static class ending_expr_27
    {
        public static void eval()
        {
            var fn = new WithPlayersChongGuanFn();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "with-players-chong-guan");
            // The root is bound before the metadata is set. Callers that resolve the var by name
            // get this function whenever this eval has run.
            var.bindRoot(fn);
            // The metadata marks the var private and records its arglist as a map-destructuring
            // form that binds init-cards, bid-records and boss, with :as state. This matches the
            // three RT.get lookups in invoke.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "private"), (object)Magic.Constants.True, (object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "keys"), (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "init-cards"), (object)clojure.lang.Symbol.intern((string)null, "bid-records"), (object)clojure.lang.Symbol.intern((string)null, "boss")), (object)clojure.lang.Keyword.intern((string)null, "as"), (object)clojure.lang.Symbol.intern((string)null, "state"))) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"计算所有玩家的冲关信息并存入 state", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)516, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)527, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)21), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)516, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
/// <summary>
/// This is a filter predicate over seat indices. Items holds the per-seat vector that the count is
/// read from.
/// </summary>
public class PositiveCountPredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    /// <summary>
    /// Resolves nth once. The per-call lookup goes through getRawRoot, so a rebound nth is used on
    /// later calls.
    /// </summary>
    static PositiveCountPredicate()
    {
        CountKey = clojure.lang.Keyword.intern((string)null, "count");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
    }

    public PositiveCountPredicate()
    {
    }

    /// <summary>
    /// filterv calls this untyped entry point, which wraps the bool in the runtime's true and false
    /// constants. filterv keeps a seat when the result is truthy.
    /// </summary>
    public override object invoke(object pos)
    {
        return invokeTyped(pos) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    /// <summary>
    /// pos is a seat index produced by SeatOffsetMapper. nth with no default throws when pos is
    /// past the end of Items, so Items needs at least players-num entries. isPos rejects zero and
    /// negative counts alike: a :count of 2 keeps the seat, while 0 or -1 drops it. Callers that
    /// know the types can use this typed method through the Magic.Function interface and skip the
    /// boxing in invoke.
    /// </summary>
    public bool invokeTyped(object pos)
    {
        // The :count of the entry at seat pos is read as a keyword lookup. A missing :count gives
        // nil, and isPos then throws, so every entry must carry a numeric :count.
        return clojure.lang.Numbers.isPos((object)((clojure.lang.IFn)CountKey).invoke((object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke((object)Items, (object)pos)));
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword CountKey;
    internal static clojure.lang.Var NthVar;
    /// <summary>
    /// Holds the players-chong-guan value passed to ChongGuanQueueFn, indexed by absolute seat
    /// number rather than by queue position.
    /// </summary>
    internal object Items;
}
/// <summary>
/// This is the function behind chong-guan-queue. It takes three arguments: the per-seat data, the
/// boss seat and the player count.
/// </summary>
public class ChongGuanQueueFn : clojure.lang.AFunction
{
    static ChongGuanQueueFn()
    {
        CountKey = clojure.lang.Keyword.intern((string)null, "count");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ModVar = clojure.lang.RT.var("clojure.core", "mod");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        FilterVVar = clojure.lang.RT.var("clojure.core", "filterv");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
    }

    public ChongGuanQueueFn()
    {
    }

    /// <summary>
    /// Worked example: players-num 4, boss 2 and :count values [0 2 0 1] by seat. The turn order is
    /// 2 3 0 1; seat 2 has count 0 and seat 0 has count 0, so the result is the vector [3 1].
    /// filterv makes the result eager. When players-num is 0 or negative, range is empty, the
    /// mapper never runs, and the result is [].
    /// </summary>
    public override object invoke(object playersChongGuan, object boss, object playersNum)
    {
        // Seats are visited in turn from boss: seat (boss + i) mod players-num for i =
        // 0..players-num-1. Example: boss 2 with 4 players gives the order 2 3 0 1. Each seat is
        // visited once.
        return ((clojure.lang.IFn)FilterVVar.getRawRoot()).invoke((object)new PositiveCountPredicate { Items = playersChongGuan }, (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke((object)new SeatOffsetMapper { boss = boss, Offset = playersNum }, (object)((clojure.lang.IFn)RangeVar.getRawRoot()).invoke((object)playersNum)));
    }

    /// <summary>
    /// Only three arguments are accepted: the per-seat data, the boss seat and the player count.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 3)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword CountKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ModVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var FilterVVar;
    internal static clojure.lang.Var AddVar;
    internal static clojure.lang.Var RangeVar;
}
namespace nornerio.eqw
{
    public static class ending_expr_28
    {
        public static void eval()
        {
            var fn = new ChongGuanQueueFn();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "chong-guan-queue");
            // Installs the queue builder as the var root. Any function that calls chong-guan-queue
            // through this var reads the root at call time and gets this instance.
            var.bindRoot(fn);
            // The metadata marks the var private and lists its arguments as players-chong-guan,
            // boss and players-num, in the same order that ChongGuanQueueFn.invoke takes them.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "private"), (object)Magic.Constants.True, (object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "players-chong-guan"), (object)clojure.lang.Symbol.intern((string)null, "boss"), (object)clojure.lang.Symbol.intern((string)null, "players-num")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"生成冲关队列：从庄家位置开始按座位顺序，过滤掉 count=0 的玩家", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)529, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)534, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)63), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)529, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
/// <summary>
/// This maps a step i to a seat counted from boss and wraps at Offset, which holds the player
/// count.
/// </summary>
public class SeatOffsetMapper : clojure.lang.AFunction
{
    /// <summary>
    /// Resolves mod and + once. Both are read through getRawRoot on each call.
    /// </summary>
    static SeatOffsetMapper()
    {
        ModVar = clojure.lang.RT.var("clojure.core", "mod");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
    }

    public SeatOffsetMapper()
    {
    }

    /// <summary>
    /// Clojure mod returns a result with the sign of the divisor. So for a positive player count
    /// the seat stays within 0..Offset-1, even if boss plus pos is negative.
    /// </summary>
    public override object invoke(object pos)
    {
        // Worked example: boss 3, 4 players and step 2 give (3 + 2) mod 4 = 1. Step 0 always maps
        // to the boss seat itself, reduced mod Offset.
        return ((clojure.lang.IFn)ModVar.getRawRoot()).invoke((object)((clojure.lang.IFn)AddVar.getRawRoot()).invoke((object)boss, (object)pos), (object)Offset);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Var ModVar;
    internal static clojure.lang.Var AddVar;
    /// <summary>
    /// Holds the boss seat as passed to chong-guan-queue. It is added to each step before the wrap.
    /// </summary>
    internal object boss;
    /// <summary>
    /// Holds the divisor for mod, so it must be nonzero. ChongGuanQueueFn only builds this mapper
    /// over range of the same value, and range yields nothing for zero, so a zero divisor never
    /// reaches mod from there.
    /// </summary>
    internal object Offset;
}
namespace nornerio.eqw
{
    public static class ending_expr_29
    {
        public static void eval()
        {
            // Installs single-player-chong-guan-score. Its function object holds no per-call
            // state, so one instance serves every call.
            var fn = new SinglePlayerScoreFn();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "single-player-chong-guan-score");
            var.bindRoot(fn);
            // The metadata marks the var private and records the arguments players-num, pos, cnt
            // and point-factor in the order invoke takes them. The doc string in the metadata
            // describes the shape of the returned record.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "private"), (object)Magic.Constants.True, (object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "players-num"), (object)clojure.lang.Symbol.intern((string)null, "pos"), (object)clojure.lang.Symbol.intern((string)null, "cnt"), (object)clojure.lang.Symbol.intern((string)null, "point-factor")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"计算单个玩家的冲关分数记录。\n   返回 {:type :chong-guan :points [...] :detail {:pos N :count N}} 或 nil", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)536, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)547, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)41), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)536, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
namespace nornerio.eqw
{
    public static class ending_expr_30
    {
        public static void eval()
        {
        }
    }
}
/// <summary>
/// This is the function behind single-player-chong-guan-score. The seat at pos gains what the other
/// seats lose, spread evenly over all of them.
/// </summary>
public class SinglePlayerScoreFn : clojure.lang.AFunction
{
    /// <summary>
    /// Resolves the arithmetic and collection vars once and interns the record keys, including the
    /// :chong-guan value stored under :type.
    /// </summary>
    static SinglePlayerScoreFn()
    {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        TypeKey = clojure.lang.Keyword.intern((string)null, "type");
        PointsKey = clojure.lang.Keyword.intern((string)null, "points");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        CountKey = clojure.lang.Keyword.intern((string)null, "count");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ChongGuanValue = clojure.lang.Keyword.intern((string)null, "chong-guan");
        DetailKey = clojure.lang.Keyword.intern((string)null, "detail");
        MapvVar = clojure.lang.RT.var("clojure.core", "mapv");
        SubVar = clojure.lang.RT.var("clojure.core", "-");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        AddVar = clojure.lang.RT.var("clojure.core", "+");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        RepeatVar = clojure.lang.RT.var("clojure.core", "repeat");
        MulVar = clojure.lang.RT.var("clojure.core", "*");
    }

    public SinglePlayerScoreFn()
    {
    }

    /// <summary>
    /// Returns a map with :type :chong-guan, :points with one entry per seat, and :detail holding
    /// pos and cnt, or nil when cnt is zero. The vector and the sum are built before the zero
    /// check, so pos has to be in range even when cnt is 0. players-num serves as both the vector
    /// length and the scorer's Factor. The points add to zero: for n seats, each score is (p·n −
    /// S)·k, and these sum to (S·n − n·S)·k = 0.
    /// </summary>
    public override object invoke(object playersNum, object pos, object cnt, object pointFactor)
    {
        // This starts from a zero vector of length players-num. It is vec over a lazy repeat, so
        // assoc at pos below works on a vector.
        object points = ((clojure.lang.IFn)VecVar.getRawRoot()).invoke((object)((clojure.lang.IFn)RepeatVar.getRawRoot()).invoke((object)playersNum, (object)0L));
        // Only the seat at pos gets cnt; all other seats stay 0. pos must be in 0..players-num,
        // where assoc at players-num appends. Past that, assoc on the vector throws.
        object queue = ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(points, (object)pos, (object)cnt);
        // sum therefore equals cnt. It is kept as a separate value so the scorer can subtract the
        // total from every seat.
        object sum = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(AddVar.getRawRoot(), (object)queue);
        // A zero count returns nil and builds no record. Callers must allow nil entries. cnt must
        // be a number, because Numbers.isZero is applied to it.
        return clojure.lang.Numbers.isZero((object)cnt) ? null : clojure.lang.RT.mapUniqueKeys(TypeKey, ChongGuanValue, PointsKey, ((clojure.lang.IFn)MapvVar.getRawRoot()).invoke((object)new PointFactorScorer { Factor = playersNum, sum = sum, Scale = pointFactor }.withMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)LineKey, (object)(int)545, (object)ColumnKey, (object)(int)23, (object)SourceSpanKey, (object)clojure.lang.RT.mapUniqueKeys((object)StartLineKey, (object)(int)545, (object)StartColumnKey, (object)(int)23, (object)EndLineKey, (object)(int)545, (object)EndColumnKey, (object)(int)81))), (object)queue), DetailKey, clojure.lang.RT.mapUniqueKeys((object)PosKey, (object)pos, (object)CountKey, (object)cnt));
    }

    /// <summary>
    /// Only four arguments are accepted.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 4)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword TypeKey;
    internal static clojure.lang.Keyword PointsKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword CountKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword ChongGuanValue;
    internal static clojure.lang.Keyword DetailKey;
    internal static clojure.lang.Var MapvVar;
    internal static clojure.lang.Var SubVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var AddVar;
    internal static clojure.lang.Var VecVar;
    internal static clojure.lang.Var RepeatVar;
    internal static clojure.lang.Var MulVar;
}
/// <summary>
/// This scores one seat's raw point. Factor, sum and Scale are fixed by SinglePlayerScoreFn before
/// mapv runs over the points vector.
/// </summary>
public class PointFactorScorer : clojure.lang.AFunction
{
    /// <summary>
    /// Resolves - and * once. Their roots are read on every call, and clojure.core's * and - throw
    /// on long overflow instead of wrapping.
    /// </summary>
    static PointFactorScorer()
    {
        SubVar = clojure.lang.RT.var("clojure.core", "-");
        MulVar = clojure.lang.RT.var("clojure.core", "*");
    }

    public PointFactorScorer()
    {
    }

    /// <summary>
    /// The points vector that mapv feeds in has exactly one nonzero entry, so only two results
    /// occur: cnt·(n−1)·Scale at pos and −cnt·Scale everywhere else. A negative cnt flips both
    /// signs. Example: 3 players, cnt 5 and Scale 1 give [10 −5 −5] when pos is 0.
    /// </summary>
    public override object invoke(object point)
    {
        // Each seat's score is (point * Factor - sum) * Scale, where Factor holds players-num and
        // sum is the total of the points vector. Example: 4 players, seat 1 with count 3 gives
        // points [0 3 0 0] and sum 3. With point-factor 2 the result is [-6 18 -6 -6]; seat 1 gets
        // (3*4-3)*2 = 18.
        return ((clojure.lang.IFn)MulVar.getRawRoot()).invoke((object)((clojure.lang.IFn)SubVar.getRawRoot()).invoke((object)((clojure.lang.IFn)MulVar.getRawRoot()).invoke(point, this.Factor), this.sum), this.Scale);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Var SubVar;
    internal static clojure.lang.Var MulVar;
    internal object Factor;
    internal object sum;
    internal object Scale;
}
namespace nornerio.eqw
{
    public static class ending_expr_31
    {
        public static void eval()
        {
            // Installs init-phase, which sets up the first step of the :end phase.
            var fn = new InitPhaseFn();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "init-phase");
            var.bindRoot(fn);
            // The metadata records a single map-destructuring arglist with the keys admin-pos,
            // last-round, boss-give-up? and hide-bottom-cards?, bound :as state. These are the
            // four keys invoke reads.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "keys"), (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "admin-pos"), (object)clojure.lang.Symbol.intern((string)null, "last-round"), (object)clojure.lang.Symbol.intern((string)null, "boss-give-up?"), (object)clojure.lang.Symbol.intern((string)null, "hide-bottom-cards?")), (object)clojure.lang.Keyword.intern((string)null, "as"), (object)clojure.lang.Symbol.intern((string)null, "state"))) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"初始化 :end 阶段。超分提前结束从 :declare-early-end 开始；\n   SDH/EDH 投降从 :declare-take-bottom 开始（揭示庄家拿起的原始底牌）；\n   其余从 :declare-bottom 开始。", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)575, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)584, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)59), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)575, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
namespace nornerio.eqw
{
    public static class ending_expr_32
    {
        public static void eval()
        {
        }
    }
}
/// <summary>
/// This is the function behind init-phase. It picks the first :end step (:next-act) and hands the
/// turn to the admin seat (:next-pos).
/// </summary>
public class InitPhaseFn : clojure.lang.AFunction
{
    /// <summary>
    /// Interns the three possible :next-act values and the four state keys read in invoke, plus
    /// :next-pos, which is written.
    /// </summary>
    static InitPhaseFn()
    {
        DeclareEarlyEndKey = clojure.lang.Keyword.intern((string)null, "declare-early-end");
        HideBottomCardsKey = clojure.lang.Keyword.intern((string)null, "hide-bottom-cards?");
        ElseKey = clojure.lang.Keyword.intern((string)null, "else");
        BossGiveUpKey = clojure.lang.Keyword.intern((string)null, "boss-give-up?");
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        AdminPosKey = clojure.lang.Keyword.intern((string)null, "admin-pos");
        DeclareBottomKey = clojure.lang.Keyword.intern((string)null, "declare-bottom");
        DeclareTakeBottomKey = clojure.lang.Keyword.intern((string)null, "declare-take-bottom");
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
        LastRoundKey = clojure.lang.Keyword.intern((string)null, "last-round");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public InitPhaseFn()
    {
    }

    /// <summary>
    /// Returns the state with :next-act and :next-pos set. Traced cases: last-round nil and
    /// boss-give-up? nil give :declare-early-end; last-round true with boss-give-up? false gives
    /// :declare-bottom; boss-give-up? true with hide-bottom-cards? true gives :declare-take-bottom;
    /// boss-give-up? true with hide-bottom-cards? nil gives :declare-bottom.
    /// </summary>
    public override object invoke(object arg)
    {
        object map = arg;
        // A seq argument is turned into a hash map by the unnumbered line that follows, the same
        // way as in WithPlayersChongGuanFn. A map or vector is used as it is.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(map);
        object destructured = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)map)) : map;
        object state = destructured;
        // admin-pos is copied into :next-pos with no check. If it is missing, :next-pos is stored
        // as nil, not left out.
        object adminPos = clojure.lang.RT.get(destructured, (object)AdminPosKey);
        // These three flags are only tested for truthiness: nil and false are false, and any other
        // value, including 0, counts as true.
        object lastRound = clojure.lang.RT.get(destructured, (object)LastRoundKey);
        object bossGiveUp = clojure.lang.RT.get(destructured, (object)BossGiveUpKey);
        object hideBottomCards = clojure.lang.RT.get(destructured, (object)HideBottomCardsKey);
        // Decision order matters: when neither last-round nor boss-give-up? is truthy, the phase
        // starts at :declare-early-end whatever hide-bottom-cards? holds. :declare-take-bottom
        // needs both boss-give-up? and hide-bottom-cards? truthy; every other case starts at
        // :declare-bottom.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(state, (object)NextActKey, (object)((!(lastRound is bool ? (bool)lastRound : lastRound != null) && !(bossGiveUp is bool ? (bool)bossGiveUp : bossGiveUp != null)) ? DeclareEarlyEndKey : (((bossGiveUp is bool ? (bool)bossGiveUp : bossGiveUp != null) && (hideBottomCards is bool ? (bool)hideBottomCards : hideBottomCards != null)) ? DeclareTakeBottomKey : DeclareBottomKey)), (object)NextPosKey, (object)adminPos);
    }

    /// <summary>
    /// Only one argument is accepted, the state map or seq.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword DeclareEarlyEndKey;
    internal static clojure.lang.Keyword HideBottomCardsKey;
    internal static clojure.lang.Keyword ElseKey;
    internal static clojure.lang.Keyword BossGiveUpKey;
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword AdminPosKey;
    internal static clojure.lang.Keyword DeclareBottomKey;
    internal static clojure.lang.Keyword DeclareTakeBottomKey;
    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Keyword LastRoundKey;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
}
namespace nornerio.eqw
{
    public static class ending_expr_33
    {
        public static void eval()
        {
            // Installs end-phase?. The function object holds no fields, so one instance serves
            // every state.
            var fn = new EndPhasePredicate();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "end-phase?");
            var.bindRoot(fn);
            // The metadata records a single state argument. Unlike the private helpers above, this
            // var has no :private flag in its metadata.
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)":end 阶段在所有行内行动完成后结束", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)605, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)608, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)27), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)605, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
/// <summary>
/// This is the function behind end-phase?. invoke boxes the typed result into the runtime's true
/// and false constants.
/// </summary>
public class EndPhasePredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    /// <summary>
    /// Interns :next-act, the only key this predicate reads.
    /// </summary>
    static EndPhasePredicate()
    {
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
    }

    public EndPhasePredicate()
    {
    }

    /// <summary>
    /// The untyped entry point returns the runtime's boxed true or false constants, never a raw
    /// nil.
    /// </summary>
    public override object invoke(object state)
    {
        return invokeTyped(state) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    /// <summary>
    /// Typed form of the check, usable without boxing through the Magic.Function interface. invoke
    /// relies on it for its result.
    /// </summary>
    public bool invokeTyped(object state)
    {
        // Invoking a keyword looks it up in the state. A nil state or a value that is not a map
        // gives nil here, so end-phase? reports true for those as well.
        object nextAct = ((clojure.lang.IFn)NextActKey).invoke(state);
        // The phase counts as over only when :next-act is nil or false. Any other value, including
        // an unknown keyword, keeps the phase open.
        return !(nextAct is bool ? (bool)nextAct : nextAct != null);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }

    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Var NotVar;
}
namespace nornerio.eqw
{
    public static class ending_expr_34
    {
        public static void eval()
        {
            var fn = new ValidateMoveFn();
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.ending", "validate-move");
            var.bindRoot(fn);
            var.setMeta((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "arglists"), (object)clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"), (object)clojure.lang.Symbol.intern((string)null, "move")) }), (object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"检查行动是否合法。:end 阶段行内行动均为管理员行动。", (object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)clojure.lang.RT.mapUniqueKeys((object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)(int)610, (object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)(int)613, (object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)(int)41), (object)clojure.lang.Keyword.intern((string)null, "column"), (object)(int)2, (object)clojure.lang.Keyword.intern((string)null, "line"), (object)(int)610, (object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"));
        }
    }
}
/// <summary>
/// Function behind validate-move for the :end phase. It holds no state of its own and accepts
/// exactly a state and a move.
/// </summary>
public class ValidateMoveFn : clojure.lang.AFunction
{
    /// <summary>
    /// RT.var interns the core var by name, so setting up this type does not need
    /// admin-validate-move to be bound yet. The var must be bound by the time a move is validated,
    /// because its root is read on every call.
    /// </summary>
    static ValidateMoveFn()
    {
        AdminValidateMoveVar = clojure.lang.RT.var("nornerio.eqw.core", "admin-validate-move");
    }

    public ValidateMoveFn()
    {
    }

    /// <summary>
    /// Every move in this phase goes to the core admin check unchanged. No phase-specific rule is
    /// added here.
    /// </summary>
    public override object invoke(object state, object move)
    {
        return ((clojure.lang.IFn)AdminValidateMoveVar.getRawRoot()).invoke((object)state, (object)move);
    }

    /// <summary>
    /// Only two arguments are accepted, matching the state and move that admin-validate-move
    /// receives.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 2)
            return false;
        return true;
    }

    internal static clojure.lang.Var AdminValidateMoveVar;
}
