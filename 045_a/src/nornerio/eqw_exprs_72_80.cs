/*
 * Builds and binds the phase-routing and raise-move helpers. phase-fn-map is a two-level map from
 * phase keyword to function name to function, and phase-function looks up one entry in it.
 * order-by-strength feeds the state's :phase to phase-function to pick and run that phase's
 * ordering function. combi-types wraps combi-type's result in a vector. raise-moves turns the boss
 * or player multiplier list from :raise-config into :raise moves through RaiseEntryBuilder.
 * phase-fn-map must be bound before phase-function or order-by-strength is first called.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

/// <summary>
/// Returns a one-element vector holding combi-type's result, e.g. [{:combi-type :mix :cards-count
/// 3}] when combi-type gives that map. The var is read at each call, so this follows whatever
/// combi-type is bound to.
/// </summary>
public class CombiTypesHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Var CombiTypeVar;
    
    static CombiTypesHandler()
    {
        CombiTypeVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"combi-type");
    }
    public CombiTypesHandler()
    {
    }
    
    /// <summary>
    /// invokeTyped carries the typed vector result, and the object invoke below just returns it, so
    /// both entry points give the same vector.
    /// </summary>
    public override APersistentVector invokeTyped(object state, object cards)
    {
        return ((global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(((global::clojure.lang.IFn)(CombiTypeVar.getRawRoot())).invoke(state, cards)));
    }
    public override object invoke(object state, object cards)
    {
        return     invokeTyped(state, cards);
        
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

public class PhaseFunctionHandler : global::clojure.lang.AFunction
{
    
    /// <summary>
    /// Resolved once in the static constructor; the map itself is read through this var on every
    /// lookup.
    /// </summary>
    internal static global::clojure.lang.Var PhaseFnMapVar;
    
    internal static global::clojure.lang.Var GetInVar;
    
    static PhaseFunctionHandler()
    {
        PhaseFnMapVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"phase-fn-map");
        GetInVar = global::clojure.lang.RT.var(@"clojure.core", @"get-in");
    }
    public PhaseFunctionHandler()
    {
    }
    
    /// <summary>
    /// The arguments come name first, but the path is [phase name], so
    /// phase-function(:order-by-strength, :bid) reads the :bid entry's :order-by-strength. An
    /// unknown phase, or a name the phase lacks such as :order-by-strength for :start, yields nil.
    /// </summary>
    public override object invoke(object phaseFnName, object phase)
    {
        // phase-fn-map is dereferenced at each call, so it must be bound before the first lookup.
        return ((global::clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(PhaseFnMapVar.getRawRoot(), global::clojure.lang.RT.vector(phase, phaseFnName));
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

public class OrderByStrengthHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Keyword PhaseKeyword;
    
    internal static global::clojure.lang.Keyword OrderByStrengthKeyword;
    
    internal static global::clojure.lang.Var PhaseFunctionVar;
    
    static OrderByStrengthHandler()
    {
        PhaseKeyword = global::clojure.lang.Keyword.intern(null, @"phase");
        OrderByStrengthKeyword = global::clojure.lang.Keyword.intern(null, @"order-by-strength");
        PhaseFunctionVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"phase-function");
    }
    public OrderByStrengthHandler()
    {
    }
    
    /// <summary>
    /// The state's :phase picks the ordering function. Among the mapped phases only :bid, :trump
    /// and :play have one, so a state in :start, :bury or :end, or with no :phase, returns nil
    /// rather than throwing.
    /// </summary>
    public override object invoke(object state, object cards)
    {
        object f = ((global::clojure.lang.IFn)(PhaseFunctionVar.getRawRoot())).invoke(OrderByStrengthKeyword, ((global::clojure.lang.IFn)(PhaseKeyword)).invoke(state));
        if (RT.booleanCast(f))
        {
            // The chosen function gets the same state and cards, and its result is returned
            // unchanged.
            return ((global::clojure.lang.IFn)(f)).invoke(state, cards);
        }
        else
        {
            return null;
        }
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

/// <summary>
/// Turns one multiplier entry into a :raise move for a fixed seat. pos is not a constructor
/// argument and has to be assigned before the builder is invoked.
/// </summary>
public class RaiseEntryBuilder : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Keyword Raise;
    
    internal static global::clojure.lang.Keyword Name;
    
    internal static global::clojure.lang.Keyword Pos;
    
    internal static global::clojure.lang.Keyword Act;
    
    internal static global::clojure.lang.Keyword Mul;
    
    internal static global::clojure.lang.Var AssocVar;
    
    internal static global::clojure.lang.Var SeqVar;
    
    internal static global::clojure.lang.Var SeqPredVar;
    
    internal static global::clojure.lang.Var NormalizeMulVar;
    
    /// <summary>
    /// Seat of the raising player, copied into each move; left unset it stays null and every move
    /// gets :pos nil.
    /// </summary>
    internal object pos;
    
    /// <summary>
    /// The keywords and vars are interned once per type; each RaiseEntryBuilder instance has its
    /// own pos while sharing these.
    /// </summary>
    static RaiseEntryBuilder()
    {
        Raise = global::clojure.lang.Keyword.intern(null, @"raise");
        Name = global::clojure.lang.Keyword.intern(null, @"name");
        Pos = global::clojure.lang.Keyword.intern(null, @"pos");
        Act = global::clojure.lang.Keyword.intern(null, @"act");
        Mul = global::clojure.lang.Keyword.intern(null, @"mul");
        AssocVar = global::clojure.lang.RT.var(@"clojure.core", @"assoc");
        SeqVar = global::clojure.lang.RT.var(@"clojure.core", @"seq");
        SeqPredVar = global::clojure.lang.RT.var(@"clojure.core", @"seq?");
        NormalizeMulVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"normalize-mul");
    }
    public RaiseEntryBuilder()
    {
    }
    
    public  override object invoke(object entry)
    {
        // Every entry passes through normalize-mul first, and only :mul and :name are read from
        // the result.
        object normalized = ((global::clojure.lang.IFn)(NormalizeMulVar.getRawRoot())).invoke(entry);
        object isSeq = ((global::clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(normalized);
        // A seq result is read as alternating keys and values and turned into a map, as
        // keyword-argument destructuring does; a map is used as is.
        object entryMap = RT.booleanCast(isSeq)
            ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(normalized))
            : normalized;
        // RT.get yields nil for a missing key and for values that are not lookup types, so a plain
        // number coming out of normalize-mul would give :mul nil.
        object mul = RT.get(entryMap, Mul);
        object name = RT.get(entryMap, Name);
        object move = global::clojure.lang.RT.mapUniqueKeys(Act, Raise, Pos, pos, Mul, mul);
        // :name is added only when truthy. For example, {:mul 2 :name n} at pos 1 gives {:act
        // :raise :pos 1 :mul 2 :name n}, while {:mul 2} gives just the first three keys.
        if (RT.booleanCast(name))
        {
            return ((global::clojure.lang.IFn)(AssocVar.getRawRoot())).invoke(move, Name, name);
        }
        else
        {
            return move;
        }
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 1: return true;
            default: return false;
        }
    }
}

public class RaiseMovesHandler : global::clojure.lang.AFunction
{
    
    internal static global::clojure.lang.Keyword StartLine;
    
    internal static global::clojure.lang.Keyword SourceSpan;
    
    internal static global::clojure.lang.Keyword PlayerMuls;
    
    internal static global::clojure.lang.Keyword Raise;
    
    internal static global::clojure.lang.Keyword Boss;
    
    internal static global::clojure.lang.Keyword Name;
    
    internal static global::clojure.lang.Keyword RaiseConfig;
    
    internal static global::clojure.lang.Keyword EndColumn;
    
    internal static global::clojure.lang.Keyword Pos;
    
    internal static global::clojure.lang.Keyword DealerMuls;
    
    internal static global::clojure.lang.Keyword Act;
    
    internal static global::clojure.lang.Keyword Column;
    
    internal static global::clojure.lang.Keyword Mul;
    
    internal static global::clojure.lang.Keyword Line;
    
    internal static global::clojure.lang.Keyword EndLine;
    
    internal static global::clojure.lang.Keyword StartColumn;
    
    internal static global::clojure.lang.Var MapvVar;
    
    internal static global::clojure.lang.Var AssocVar;
    
    internal static global::clojure.lang.Var SeqVar;
    
    internal static global::clojure.lang.Var EqualVar;
    
    internal static global::clojure.lang.Var SeqPredVar;
    
    internal static global::clojure.lang.Var NormalizeMulVar;
    
    static RaiseMovesHandler()
    {
        StartLine = global::clojure.lang.Keyword.intern(null, @"start-line");
        SourceSpan = global::clojure.lang.Keyword.intern(null, @"source-span");
        PlayerMuls = global::clojure.lang.Keyword.intern(null, @"player-muls");
        Raise = global::clojure.lang.Keyword.intern(null, @"raise");
        Boss = global::clojure.lang.Keyword.intern(null, @"boss");
        Name = global::clojure.lang.Keyword.intern(null, @"name");
        RaiseConfig = global::clojure.lang.Keyword.intern(null, @"raise-config");
        EndColumn = global::clojure.lang.Keyword.intern(null, @"end-column");
        Pos = global::clojure.lang.Keyword.intern(null, @"pos");
        DealerMuls = global::clojure.lang.Keyword.intern(null, @"dealer-muls");
        Act = global::clojure.lang.Keyword.intern(null, @"act");
        Column = global::clojure.lang.Keyword.intern(null, @"column");
        Mul = global::clojure.lang.Keyword.intern(null, @"mul");
        Line = global::clojure.lang.Keyword.intern(null, @"line");
        EndLine = global::clojure.lang.Keyword.intern(null, @"end-line");
        StartColumn = global::clojure.lang.Keyword.intern(null, @"start-column");
        MapvVar = global::clojure.lang.RT.var(@"clojure.core", @"mapv");
        AssocVar = global::clojure.lang.RT.var(@"clojure.core", @"assoc");
        SeqVar = global::clojure.lang.RT.var(@"clojure.core", @"seq");
        EqualVar = global::clojure.lang.RT.var(@"clojure.core", @"=");
        SeqPredVar = global::clojure.lang.RT.var(@"clojure.core", @"seq?");
        NormalizeMulVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"normalize-mul");
    }
    public RaiseMovesHandler()
    {
    }
    
    /// <summary>
    /// Picks the multiplier list for the seat and maps each entry through a RaiseEntryBuilder bound
    /// to that seat, giving one :raise move per entry in list order.
    /// </summary>
    public  override object invoke(object state, object pos)
    {
        object isSeq = ((global::clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(state);
        // A state given as a seq of keys and values is first turned into a map so :boss and
        // :raise-config can be read; raise-config gets the same treatment below.
        object stateMap = RT.booleanCast(isSeq)
            ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(state))
            : state;
        // A missing :boss or :raise-config reads as nil; with no config both multiplier lists are
        // nil and the result is [].
        object boss = RT.get(stateMap, Boss);
        object raiseConfig = RT.get(stateMap, RaiseConfig);
        object isConfigSeq = ((global::clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(raiseConfig);
        object configMap = RT.booleanCast(isConfigSeq)
            ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(raiseConfig))
            : raiseConfig;
        object dealerMuls = RT.get(configMap, DealerMuls);
        object playerMuls = RT.get(configMap, PlayerMuls);
        // The seat equal to :boss gets :dealer-muls and every other seat gets :player-muls; with
        // boss 0, seat 2 uses :player-muls. A missing boss is nil, so a non-nil seat never matches
        // it.
        object isBoss = ((global::clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(pos, boss);
        object muls = RT.booleanCast(isBoss) ? dealerMuls : playerMuls;
        RaiseEntryBuilder builder = new RaiseEntryBuilder();
        // pos must be set before mapv runs the builder, because this field is what carries the
        // seat into each move.
        builder.pos = pos;
        // mapv returns a vector, and a nil or empty list gives [] so no raise moves are offered.
        // The attached metadata only records source location.
        return ((global::clojure.lang.IFn)(MapvVar.getRawRoot())).invoke(((global::clojure.lang.IObj)(builder))
            .withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(Line, 955, Column, 12, SourceSpan, global::clojure.lang.RT.mapUniqueKeys(StartLine, 955, StartColumn, 12, EndLine, 958, EndColumn, 43))), muls);
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

namespace nornerio
{
#region Vars

public static class eqw_expr_72
{
    
    public static void eval()
    {
        
        // combi-types reaches combi-type through its var, so the order of this binding and
        // combi-type's does not matter until the first call.
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"combi-types");
        theVar.bindRoot(new CombiTypesHandler());
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, @"state"), global::clojure.lang.Symbol.intern(null, @"cards")) }),
            global::clojure.lang.Keyword.intern(null, @"doc"), @"Returns the types of the combinations of `cards`.",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 878, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 881, global::clojure.lang.Keyword.intern(null, @"end-column"), 30),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 878,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}
public static class eqw_expr_73
{
    /// <summary>
    /// Empty step; it changes nothing.
    /// </summary>
    public static void eval()
    {
    }
}
public static class eqw_expr_74
{
    
    public static void eval()
    {
        
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"phase-fn-map");
        // The map stores each phase function's current root, not its var. Those vars must be bound
        // before this runs, and later rebinding of them is not seen here. All six phases get
        // :possible-moves; only :bid, :trump and :play also get :order-by-strength.
        theVar.bindRoot(global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"start"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.starting", @"possible-moves").getRawRoot()),
            global::clojure.lang.Keyword.intern(null, @"bid"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.bidding", @"possible-moves").getRawRoot(), global::clojure.lang.Keyword.intern(null, @"order-by-strength"), global::clojure.lang.RT.var(@"nornerio.eqw.bidding", @"order-by-strength").getRawRoot()),
            global::clojure.lang.Keyword.intern(null, @"trump"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.trump", @"possible-moves").getRawRoot(), global::clojure.lang.Keyword.intern(null, @"order-by-strength"), global::clojure.lang.RT.var(@"nornerio.eqw.trump", @"order-by-strength").getRawRoot()),
            global::clojure.lang.Keyword.intern(null, @"bury"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.burying", @"possible-moves").getRawRoot()),
            global::clojure.lang.Keyword.intern(null, @"play"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.playing", @"possible-moves").getRawRoot(), global::clojure.lang.Keyword.intern(null, @"order-by-strength"), global::clojure.lang.RT.var(@"nornerio.eqw.playing", @"order-by-strength").getRawRoot()),
            global::clojure.lang.Keyword.intern(null, @"end"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"possible-moves"), global::clojure.lang.RT.var(@"nornerio.eqw.ending", @"possible-moves").getRawRoot())));
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"doc"), @"将 phase 关键字映射到其函数，用于替代 ns-resolve",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 910, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 920, global::clojure.lang.Keyword.intern(null, @"end-column"), 50),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 910,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}
public static class eqw_expr_75
{
    
    public static void eval()
    {
        
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"phase-function");
        // phase-function resolves names through phase-fn-map rather than by namespace lookup, so
        // adding a phase function means adding an entry to that map.
        theVar.bindRoot(new PhaseFunctionHandler());
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, @"phase-fn-name"), global::clojure.lang.Symbol.intern(null, @"phase")) }),
            global::clojure.lang.Keyword.intern(null, @"doc"), "Returns the phase function with `phase-fn-name`\n     in the namespace of the phase.\n   Returns nil if the phase function does not exist.",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 922, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 927, global::clojure.lang.Keyword.intern(null, @"end-column"), 47),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 922,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}
public static class eqw_expr_76
{
    /// <summary>
    /// Calling this eval has no effect.
    /// </summary>
    public static void eval()
    {
    }
}
public static class eqw_expr_77
{
    
    public static void eval()
    {
        
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"order-by-strength");
        // order-by-strength needs both phase-function and phase-fn-map bound before its first
        // call, since it reaches them through their vars.
        theVar.bindRoot(new OrderByStrengthHandler());
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, @"state"), global::clojure.lang.Symbol.intern(null, @"act-vec")) }),
            global::clojure.lang.Keyword.intern(null, @"doc"), @"Returns vector of cards ordered by strength.",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 935, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 939, global::clojure.lang.Keyword.intern(null, @"end-column"), 30),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 935,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}
public static class eqw_expr_78
{
    /// <summary>
    /// Does nothing when run.
    /// </summary>
    public static void eval()
    {
    }
}
public static class eqw_expr_79
{
    
    public static void eval()
    {
        
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"raise-moves");
        // :private only limits how Clojure code in other namespaces refers to raise-moves; RT.var
        // lookups like this one still reach it. The arglist records that the first argument is
        // destructured for :boss and :raise-config.
        theVar.bindRoot(new RaiseMovesHandler());
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"private"), global::Magic.Constants.True,
            global::clojure.lang.Keyword.intern(null, @"arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"keys"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, @"boss"), global::clojure.lang.Symbol.intern(null, @"raise-config"))), global::clojure.lang.Symbol.intern(null, @"pos")) }),
            global::clojure.lang.Keyword.intern(null, @"doc"), "生成加注 possible-moves，根据玩家是庄家还是闲家选取对应的倍数列表。\n   muls 中支持正整数、0和 map（如 {:mul 2 :name \"翻倍\"}）",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 949, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 959, global::clojure.lang.Keyword.intern(null, @"end-column"), 18),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 949,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}
public static class eqw_expr_80
{
    /// <summary>
    /// Empty step with no effect.
    /// </summary>
    public static void eval()
    {
    }
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
