/// <summary>
/// Sets up the nornerio.integrated-client.design.game-protocol Clojure namespace on the CLR and
/// supplies the function objects it is built from. Initialize evaluates the namespace's top-level
/// steps in a fixed order; the first step switches into the namespace, refers clojure.core,
/// requires the game-protocols and card-logic namespaces and records the namespace as loaded. The
/// other classes are Clojure functions of several kinds: stubs that answer nil, accessors that read
/// a key or a two-step path out of a game map, a reader and dispatcher that find the game type and
/// descend through :meta games to their :sub-game, and a filter-and-reduce pipeline that indexes
/// moves by card count. Functions reach other Clojure functions through Vars cached in static
/// fields and read with getRawRoot on every call, so a redefined Var root takes effect at once
/// while thread-local bindings are ignored. A two-argument lookup keeps its single most recent
/// [state pos value] entry in an atom and reuses it on repeat calls.
/// </summary>
public static class ProtocolInitializer
{
    /// <summary>
    /// Runs each top-level step once, in order; design_expr_1 goes first, so the namespace is
    /// current and its requires are loaded before steps 2 to 10 are evaluated. Calling Initialize
    /// again repeats every step.
    /// </summary>
    public static void Initialize()
    {
        nornerio.integrated_client.design_expr_1.Evaluate();
        nornerio.integrated_client.design.game_protocol_expr_2.eval();
        nornerio.integrated_client.design.game_protocol_expr_3.eval();
        nornerio.integrated_client.design.game_protocol_expr_4.eval();
        nornerio.integrated_client.design.game_protocol_expr_5.eval();
        nornerio.integrated_client.design.game_protocol_expr_6.eval();
        nornerio.integrated_client.design.game_protocol_expr_7.eval();
        nornerio.integrated_client.design.game_protocol_expr_8.eval();
        nornerio.integrated_client.design.game_protocol_expr_9.eval();
        nornerio.integrated_client.design.game_protocol_expr_10.eval();
    }
}
/// <summary>
/// Zero-argument function that design_expr_1 runs once to give the freshly entered namespace its
/// refers, its requires and one class import. Its result is the imported Type.
/// </summary>
public class NamespaceImporter : clojure.lang.AFunction, Magic.Function<System.Type>
{
    public override System.Type invokeTyped()
    {
        // Pushes an empty binding frame; the finally block pops it again, so the thread's binding
        // stack is restored whether refer and require succeed or throw.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "norsavel.game-protocols.game"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "gp")}), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-logic"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "card-logic")}));
            // Imports IPersistentMap into whichever namespace is current at this point, which
            // design_expr_1 has just switched to, so code in that namespace can name the type
            // unqualified.
            return clojure.lang.Compiler.CurrentNamespace.importClass(typeof(clojure.lang.IPersistentMap));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override object invoke()
    {
        return invokeTyped();
    }
    /// <summary>
    /// Only arity 0 is reported as supported; any other argument count gets false.
    /// </summary>
    public override bool HasArity(int f)
    {
        if (f != 0)
        {
            return false;
        }
        return true;
    }
    static NamespaceImporter()
    {
        // Vars are resolved once, when the class is first used; invokeTyped reads their root
        // values afresh at each call.
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
}
public class LoadedLibsRegistrar : clojure.lang.AFunction
{
    public override object invoke()
    {
        // Derefs the *loaded-libs* Var to reach the ref it holds, then commutes conj of the
        // namespace symbol into it. commute throws outside a transaction, which is why this runs
        // only through runInTransaction; conj into a set leaves it unchanged on a repeat.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game-protocol"));
    }
    public override bool HasArity(int f)
    {
        if (f != 0)
        {
            return false;
        }
        return true;
    }
    static LoadedLibsRegistrar()
    {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
}
namespace nornerio.integrated_client
{
    /// <summary>
    /// First top-level step of the namespace: make it current, load its dependencies, then register
    /// it as loaded.
    /// </summary>
    public static class design_expr_1
    {
        public static void Evaluate()
        {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game-protocol"));
            ((clojure.lang.IFn)(new NamespaceImporter())).invoke();
            // Both sides are fixed symbols that differ, so registration runs here every time; the
            // check skips it only for clojure.core itself.
            if (!clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game-protocol").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that the registrar's commute needs.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)(new LoadedLibsRegistrar()));
            }
        }
    }
}
/// <summary>
/// Stub one-argument function: ignores the game and returns nil for every input, including nil.
/// </summary>
public class EmptyGameQuery : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub two-argument function taking a game and a move; it returns nil whatever they are.
/// </summary>
public class EmptyMoveApply : clojure.lang.AFunction
{
    public override object invoke(object game, object move)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub two-argument function taking a game and a selection; always nil.
/// </summary>
public class EmptySelectionHandler : clojure.lang.AFunction
{
    public override object invoke(object game, object selected)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument function of a game state; always nil.
/// </summary>
public class EmptyGameStateQuery : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub two-argument function of a game and cards; always nil, and HasArity accepts only 2.
/// </summary>
public class EmptyCardsHandler : clojure.lang.AFunction
{
    public override object invoke(object game, object cards)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument probe of a game; answers nil for every game.
/// </summary>
public class EmptyGameProbe : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument check of a game; nil is its only result.
/// </summary>
public class EmptyGameCheck : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub two-argument function of a game and cards; nil for all inputs.
/// </summary>
public class EmptyCardsFilter : clojure.lang.AFunction
{
    public override object invoke(object game, object cards)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument reader of a game; returns nil.
/// </summary>
public class EmptyGameReader : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument inspector of a game; returns nil.
/// </summary>
public class EmptyGameInspector : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub three-argument function of a game, f and cards; nil for all inputs, and arity 3 is the only
/// one it reports.
/// </summary>
public class EmptyFaceCardsHandler : clojure.lang.AFunction
{
    public override object invoke(object game, object f, object cards)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 3)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub two-argument function of a game and a position; always nil.
/// </summary>
public class EmptyPositionHandler : clojure.lang.AFunction
{
    public override object invoke(object game, object pos)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Stub one-argument supplier; returns nil for any game.
/// </summary>
public class EmptyGameSupplier : clojure.lang.AFunction
{
    public override object invoke(object game)
    {
        return null;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Reads :next-acts from a game map; a missing key gives nil.
/// </summary>
public class NextActsAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        return NextActsKey.invoke(game);
    }
    public override object invoke(object game)
    {
        // The cast throws InvalidCastException for a non-null game that is not an IPersistentMap;
        // nil passes the cast and the keyword lookup returns nil.
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static NextActsAccessor()
    {
        NextActsKey = clojure.lang.Keyword.intern(null, "next-acts");
    }
    internal static clojure.lang.Keyword NextActsKey;
}
public class AdvanceAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object move)
    {
        // get-in follows the path [:advance move]: {:advance {:draw g2}} with move :draw gives g2,
        // and a missing step at either level gives nil.
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{AdvanceKey, move}));
    }
    public override object invoke(object game, object move)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, move);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static AdvanceAccessor()
    {
        AdvanceKey = clojure.lang.Keyword.intern(null, "advance");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword AdvanceKey;
    internal static clojure.lang.Var GetInVar;
}
public class SelectedCardsAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object selected)
    {
        // The path is [:hand-of selected], so selected is used as a key inside the :hand-of map:
        // {:hand-of {0 [c1 c2]}} with selected 0 gives [c1 c2].
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{HandOfKey, selected}));
    }
    public override object invoke(object game, object selected)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, selected);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static SelectedCardsAccessor()
    {
        HandOfKey = clojure.lang.Keyword.intern(null, "hand-of");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword HandOfKey;
    internal static clojure.lang.Var GetInVar;
}
public class PropertiesAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :properties from the game map; absent means nil.
        return PropertiesKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static PropertiesAccessor()
    {
        PropertiesKey = clojure.lang.Keyword.intern(null, "properties");
    }
    internal static clojure.lang.Keyword PropertiesKey;
}
public class MovesFromAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object cards)
    {
        // Path [:moves-from cards]: cards is the key inside the :moves-from map, so it must equal
        // a stored key exactly (= semantics) to find its moves.
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{MovesFromKey, cards}));
    }
    public override object invoke(object game, object cards)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, cards);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static MovesFromAccessor()
    {
        MovesFromKey = clojure.lang.Keyword.intern(null, "moves-from");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword MovesFromKey;
    internal static clojure.lang.Var GetInVar;
}
public class SubGameEndAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :sub-game-end? from the game map; a missing key gives nil, which Clojure treats as
        // false.
        return SubGameEndKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static SubGameEndAccessor()
    {
        SubGameEndKey = clojure.lang.Keyword.intern(null, "sub-game-end?");
    }
    internal static clojure.lang.Keyword SubGameEndKey;
}
public class EndAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :end? from the game map; absent gives nil.
        return EndKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static EndAccessor()
    {
        EndKey = clojure.lang.Keyword.intern(null, "end?");
    }
    internal static clojure.lang.Keyword EndKey;
}
public class CardsAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object cards)
    {
        // Path [:cards cards]: {:cards {:hand [c1]}} with cards :hand gives [c1].
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{CardsKey, cards}));
    }
    public override object invoke(object game, object cards)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, cards);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static CardsAccessor()
    {
        CardsKey = clojure.lang.Keyword.intern(null, "cards");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Var GetInVar;
}
public class PlayerCountAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :player-count from the game map as stored, with no default.
        return PlayerCountKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static PlayerCountAccessor()
    {
        PlayerCountKey = clojure.lang.Keyword.intern(null, "player-count");
    }
    internal static clojure.lang.Keyword PlayerCountKey;
}
public class SummaryAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :summary from the game map; nil when absent.
        return SummaryKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static SummaryAccessor()
    {
        SummaryKey = clojure.lang.Keyword.intern(null, "summary");
    }
    internal static clojure.lang.Keyword SummaryKey;
}
public class InstantiateMovesAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object f, object cards)
    {
        // Path [:instantiate-moves cards]: {:instantiate-moves {[c1] ms}} with cards [c1] returns
        // ms.
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{InstantiateMovesKey, cards}));
    }
    public override object invoke(object game, object f, object cards)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, f, cards);
    }
    public override bool HasArity(int f)
    {
        if (f != 3)
        {
            return false;
        }
        return true;
    }
    static InstantiateMovesAccessor()
    {
        InstantiateMovesKey = clojure.lang.Keyword.intern(null, "instantiate-moves");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword InstantiateMovesKey;
    internal static clojure.lang.Var GetInVar;
}
public class PossibleMovesAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap, object>
{
    public object invokeTyped(clojure.lang.IPersistentMap game, object pos)
    {
        // Path [:possible-moves pos]: a position with no entry gives nil, not an empty collection.
        return ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(game, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{PossibleMovesKey, pos}));
    }
    public override object invoke(object game, object pos)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game, pos);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static PossibleMovesAccessor()
    {
        PossibleMovesKey = clojure.lang.Keyword.intern(null, "possible-moves");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    internal static clojure.lang.Keyword PossibleMovesKey;
    internal static clojure.lang.Var GetInVar;
}
public class OnTurnMovesAccessor : clojure.lang.AFunction, Magic.Function<object, clojure.lang.IPersistentMap>
{
    public object invokeTyped(clojure.lang.IPersistentMap game)
    {
        // Reads :on-turn-moves from the game map; nil when absent.
        return OnTurnMovesKey.invoke(game);
    }
    public override object invoke(object game)
    {
        return invokeTyped((clojure.lang.IPersistentMap)game);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static OnTurnMovesAccessor()
    {
        OnTurnMovesKey = clojure.lang.Keyword.intern(null, "on-turn-moves");
    }
    internal static clojure.lang.Keyword OnTurnMovesKey;
}
/// <summary>
/// Reads a game's :game-type through the gp/-properties protocol function, stopping at nil at each
/// step.
/// </summary>
public class GameTypeReader : clojure.lang.AFunction
{
    public override object invoke(object state)
    {
        var game = state;
        // A nil state skips -properties, so the protocol function is never called with nil.
        var m = game == null ? (object)null : ((clojure.lang.IFn)PropertiesVar.getRawRoot()).invoke(game);
        // Properties {:game-type :meta} yield :meta; nil properties, or properties without the
        // key, yield nil.
        return m == null ? null : GameTypeKey.invoke(m);
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static GameTypeReader()
    {
        GameTypeKey = clojure.lang.Keyword.intern(null, "game-type");
        PropertiesVar = clojure.lang.RT.var("norsavel.game-protocols.game", "-properties");
    }
    internal static clojure.lang.Keyword GameTypeKey;
    internal static clojure.lang.Var PropertiesVar;
}
/// <summary>
/// Applies f to the innermost non-meta game: while the game-type of state is :meta, it recurses on
/// (:sub-game state).
/// </summary>
public class SubGameDispatcher : clojure.lang.AFunction
{
    public override object invoke(object f, object state)
    {
        var m =
            ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(MetaKey, ((clojure.lang.IFn)GameTypeVar.getRawRoot()).invoke(state));
        // A :meta game whose :sub-game is another :meta game holding a :cards game calls f once,
        // on the :cards game. Each :meta level adds a stack frame, and a :meta game without
        // :sub-game passes nil to the next level, so f receives nil unless game-type of nil is
        // :meta.
        return clojure.lang.RT.booleanCast(m) ? (object)((clojure.lang.IFn)this).invoke(f, SubGameKey.invoke(state)) : (object)((clojure.lang.IFn)f).invoke(state);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static SubGameDispatcher()
    {
        MetaKey = clojure.lang.Keyword.intern(null, "meta");
        SubGameKey = clojure.lang.Keyword.intern(null, "sub-game");
        // game-type is looked up through this namespace's Var at call time, so whatever function
        // that Var's root holds decides the type.
        GameTypeVar = clojure.lang.RT.var("nornerio.integrated-client.design.game-protocol", "game-type");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static clojure.lang.Keyword MetaKey;
    internal static clojure.lang.Keyword SubGameKey;
    internal static clojure.lang.Var GameTypeVar;
    internal static clojure.lang.Var EqualsVar;
}
/// <summary>
/// Predicate for filter that keeps interactive moves whose :act satisfies out-act; moves with
/// :act-type :non-interact get false without out-act being called.
/// </summary>
public class NonInteractFilter : clojure.lang.AFunction
{
    public override object invoke(object entry)
    {
        var isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(entry);
        // A seq entry, such as keyword arguments (:act-type :x :act a), becomes a hash map built
        // from its alternating keys and values; any other entry is read as a map as it is.
        var m = clojure.lang.RT.booleanCast(isSeq)
            ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)entry))
            : (object)entry;
        var actType = clojure.lang.RT.get(m, ActTypeKey);
        var act = clojure.lang.RT.get(m, ActKey);
        // not= treats a missing :act-type (nil) as interactive, so out-act decides for entries
        // that have no :act-type.
        var interacts = ((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(NonInteractKey, actType);
        var isInteractive = clojure.lang.RT.booleanCast(interacts);
        // The result is out-act's own return value, not coerced to a boolean; for :non-interact
        // entries it is Magic.Constants.False.
        return isInteractive ? (object)((clojure.lang.IFn)OutActVar.getRawRoot()).invoke(act) : isInteractive ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static NonInteractFilter()
    {
        NonInteractKey = clojure.lang.Keyword.intern(null, "non-interact");
        ActTypeKey = clojure.lang.Keyword.intern(null, "act-type");
        ActKey = clojure.lang.Keyword.intern(null, "act");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
        OutActVar = clojure.lang.RT.var("nornerio.integrated-client.design.game-protocol", "out-act");
    }
    internal static clojure.lang.Keyword NonInteractKey;
    internal static clojure.lang.Keyword ActTypeKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var NotEqualsVar;
    internal static clojure.lang.Var OutActVar;
}
/// <summary>
/// Reducing step that appends the captured move to the vector stored under key cnt in m.
/// </summary>
public class MoveRecorder : clojure.lang.AFunction
{
    public override object invoke(object m, object cnt)
    {
        // (fnil conj []) starts a vector when cnt has no entry: {} with cnt 2 gives {2 [move]},
        // and a second call with cnt 2 gives {2 [move move]}.
        return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(m, cnt, ((clojure.lang.IFn)FnilVar.getRawRoot()).invoke(ConjVar.getRawRoot(), clojure.lang.PersistentVector.EMPTY), move);
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static MoveRecorder()
    {
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ConjVar;
    /// <summary>
    /// The move that every call appends; MoveCardCounter assigns it right after construction and
    /// before the reduce.
    /// </summary>
    internal object move;
}
/// <summary>
/// Function object for the reducing step that files one move under every card count it allows.
/// </summary>
public class MoveCardCounter : clojure.lang.AFunction
{
    /// <summary>
    /// Reducing step of cnt->moves: files the move under every card count it can be played with,
    /// from :min to :max of its :cards-count (or of card-logic/move-card-count when it has none).
    /// </summary>
    public override object invoke(object m, object move)
    {
        // Seq moves are turned into a hash map from their alternating keys and values so
        // :cards-count can be looked up; maps are used directly.
        var isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(move);
        var moveMap = clojure.lang.RT.booleanCast(isSeq)
            ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)move))
            : move;
        var count = clojure.lang.RT.get(moveMap, CardsCountKey);
        // A missing or false :cards-count falls back to card-logic/move-card-count, which receives
        // the move as passed in, not the converted map.
        if (!clojure.lang.RT.booleanCast(count))
        {
            count = ((clojure.lang.IFn)MoveCardCountVar.getRawRoot()).invoke(move);
        }
        // :min and :max are read the same way from either source, whether the move's own
        // :cards-count or move-card-count's result.
        var min = clojure.lang.RT.get(count, MinKey);
        var max = clojure.lang.RT.get(count, MaxKey);
        // A fresh recorder for each move, so the captured move cannot carry over into another
        // move's reduce.
        var recorder = new MoveRecorder();
        recorder.move = move;
        // range excludes its end, hence inc on max: {:min 1 :max 3} gives (1 2 3) and the move
        // lands under keys 1, 2 and 3. When min is greater than max the range is empty and m comes
        // back unchanged.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(recorder, m, ((clojure.lang.IFn)RangeVar.getRawRoot()).invoke(min, ((clojure.lang.IFn)IncVar.getRawRoot()).invoke(max)));
    }

    /// <summary>
    /// Arity 2 only, matching reduce's (accumulator, item) calls.
    /// </summary>
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static MoveCardCounter()
    {
        MinKey = clojure.lang.Keyword.intern(null, "min");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        CardsCountKey = clojure.lang.Keyword.intern(null, "cards-count");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        MaxKey = clojure.lang.Keyword.intern(null, "max");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        MoveCardCountVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-count");
        IncVar = clojure.lang.RT.var("clojure.core", "inc");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    internal static clojure.lang.Keyword MinKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword CardsCountKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword MaxKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var MoveCardCountVar;
    internal static clojure.lang.Var IncVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var ConjVar;
}
/// <summary>
/// One-argument function that builds the card-count index of out-act moves from a move collection.
/// </summary>
public class FilteredMoveCardCounter : clojure.lang.AFunction
{
    /// <summary>
    /// Indexes the moves that put cards out by card count: interactive moves whose act is an
    /// out-act, each filed under every count it can be played with.
    /// </summary>
    public override object invoke(object moves)
    {
        // filter keeps input order and conj appends to vectors, so each count's vector lists moves
        // in arrival order: m1 allowing counts 1 to 2 and m2 allowing count 1 give {1 [m1 m2], 2
        // [m1]}. Empty or nil moves give {}, the reduce's initial value.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new MoveCardCounter(), clojure.lang.PersistentArrayMap.EMPTY, ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new NonInteractFilter(), moves));
    }

    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static FilteredMoveCardCounter()
    {
        MinKey = clojure.lang.Keyword.intern(null, "min");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        NonInteractKey = clojure.lang.Keyword.intern(null, "non-interact");
        ActTypeKey = clojure.lang.Keyword.intern(null, "act-type");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ActKey = clojure.lang.Keyword.intern(null, "act");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        CardsCountKey = clojure.lang.Keyword.intern(null, "cards-count");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        MaxKey = clojure.lang.Keyword.intern(null, "max");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        MoveCardCountVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-count");
        IncVar = clojure.lang.RT.var("clojure.core", "inc");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        RangeVar = clojure.lang.RT.var("clojure.core", "range");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        NotEqualsVar = clojure.lang.RT.var("clojure.core", "not=");
        OutActVar = clojure.lang.RT.var("nornerio.integrated-client.design.game-protocol", "out-act");
    }
    internal static clojure.lang.Keyword MinKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword NonInteractKey;
    internal static clojure.lang.Keyword ActTypeKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword CardsCountKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword MaxKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var MoveCardCountVar;
    internal static clojure.lang.Var IncVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var RangeVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var NotEqualsVar;
    internal static clojure.lang.Var OutActVar;
}
/// <summary>
/// Two-argument lookup that remembers only its most recent result, kept in MemoAtom as [state pos
/// value].
/// </summary>
public class MemoizedMoveLookup : clojure.lang.AFunction
{
    public override object invoke(object state, object pos)
    {
        object result;
        // A nil or false state returns nil without reading or updating the cache.
        if (!clojure.lang.RT.booleanCast(state))
        {
            result = null;
        }
        else
        {
            var cached = ((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(MemoAtom);
            // nth with a nil default turns a nil or short cache into nil slots; since state is
            // non-nil here, such a cache always misses.
            var cachedState = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(cached, 0L, null);
            var cachedPos = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(cached, 1L, null);
            var cachedValue = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(cached, 2L, null);
            // State is compared by reference identity, which is cheap for large immutable game
            // maps, so an equal but separately built state misses; the position is compared with
            // =.
            var sameState = clojure.lang.Util.identical(cachedState, state);
            // A hit needs both the identical state and an equal position; the position is compared
            // only when the state already matches.
            var hit = sameState ? (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(cachedPos, pos) : sameState ? (object)Magic.Constants.True : (object)Magic.Constants.False;
            if (!clojure.lang.RT.booleanCast(hit))
            {
                // On a miss the new triple replaces the old one: (s1 p1) computes, (s1 p1) again
                // reuses the value, and (s1 p2) recomputes and evicts (s1 p1).
                var computed = ((clojure.lang.IFn)ComputeFn).invoke(state, pos);
                ((clojure.lang.IFn)ResetVar.getRawRoot()).invoke(MemoAtom, (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{state, pos, computed}));
                result = computed;
            }
            else
            {
                // A cached nil is returned as a hit too, so ComputeFn is not called again for a
                // pair whose result was nil.
                result = cachedValue;
            }
        }
        return result;
    }
    public override bool HasArity(int f)
    {
        if (f != 2)
        {
            return false;
        }
        return true;
    }
    static MemoizedMoveLookup()
    {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ResetVar = clojure.lang.RT.var("clojure.core", "reset!");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ResetVar;
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var EqualsVar;
    /// <summary>
    /// Atom that holds the last [state pos value] triple; reset! replaces the whole triple at once.
    /// </summary>
    internal object MemoAtom;
    /// <summary>
    /// Function called with (state pos) on a miss; whatever it returns is cached and returned.
    /// </summary>
    internal object ComputeFn;
}
public partial class MemoizeLastFn : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object>
{
    /// <summary>
    /// Takes exactly one argument and returns invokeTyped's result for it.
    /// </summary>
    public override object invoke(object f)
    {
        return invokeTyped(f);
    }
    /// <summary>
    /// Only arity 1 is reported as supported.
    /// </summary>
    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
    static MemoizeLastFn()
    {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        // Resolves the clojure.core Vars this class uses (nth, reset!, deref, atom and =) once,
        // when the class is first used.
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ResetVar = clojure.lang.RT.var("clojure.core", "reset!");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        AtomVar = clojure.lang.RT.var("clojure.core", "atom");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ResetVar;
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var AtomVar;
    internal static clojure.lang.Var EqualsVar;
}
