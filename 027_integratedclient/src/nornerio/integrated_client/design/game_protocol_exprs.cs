/*
 * Builds the design layer's game functions over the norsavel Game protocol by binding vars in
 * nornerio.integrated-client.design.game-protocol. The eval steps first extend the protocol to nil
 * and plain maps, then bind game-type, in-sub-game, game-rule, out-act, memoize-by-rule,
 * memoize-last and cnt->moves. Finally system-map gathers the functions the design calls. Most of
 * these are SubGameMethodFn instances, which reach the innermost game through in-sub-game before
 * applying a protocol method, and GameRuleFn supplies the cache key for memoize-by-rule. Steps 3,
 * 7 and 8 must run before step 10, which captures their roots.
 */
using clojure.lang;

public partial class MemoizeByRuleFn
{
    /// <summary>
    /// memoize-by-rule: wraps loader, a fn of [state cards], in a cache keyed by the state's game
    /// rule and the cards as a set, so every state of one rule shares the answers.
    /// </summary>
    public IObj invokeTyped(object loader)
    {
        var fn = new MemoizedRuleFunction();
        // Each call of memoize-by-rule makes its own cache, so two wrapped loaders never share
        // entries even when given the same state and cards.
        fn.cache = ((IFn)AtomVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY);
        fn.loader = loader;
        return fn;
    }
}

public partial class MemoizeLastFn
{
    /// <summary>
    /// memoize-last: wraps compute, a fn of [state pos], in a one-entry cache that holds the last
    /// state (by identity), position and answer.
    /// </summary>
    public IObj invokeTyped(object compute)
    {
        var fn = new MemoizedMoveLookup();
        // Starts from nil rather than a map, so no state, position or answer is recorded before
        // the first lookup.
        fn.MemoAtom = ((IFn)AtomVar.getRawRoot()).invoke(null);
        fn.ComputeFn = compute;
        return fn;
    }
}

/// <summary>
/// The key game-rule gives a state: its (sub-)game's type and :rules, which the moves it can make
/// from given cards depend on.
/// </summary>
public class GameRuleFn : AFunction
{
    internal static Keyword RulesKey;
    internal static Var GameTypeVar;
    internal static Var InSubGameVar;

    /// <summary>
    /// The vars are resolved once per type, but their roots are read on every call, so rebinding
    /// game-type or in-sub-game later still takes effect here.
    /// </summary>
    static GameRuleFn()
    {
        RulesKey = Keyword.intern((string)null, "rules");
        GameTypeVar = RT.var("nornerio.integrated-client.design.game-protocol", "game-type");
        InSubGameVar = RT.var("nornerio.integrated-client.design.game-protocol", "in-sub-game");
    }

    public override object invoke(object state)
    {
        // The key is built from the game in-sub-game hands to RuleKeyFn, not from the outer state
        // itself, so two meta states playing sub-games of the same type under equal rules get
        // equal keys.
        return ((IFn)InSubGameVar.getRawRoot()).invoke(new RuleKeyFn(), state);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }

    public class RuleKeyFn : AFunction
    {
        public override object invoke(object game)
        {
            // Example: a game whose game-type is :g with :rules {:n 2} gives [:g {:n 2}], and a
            // game with no :rules gives [:g nil]; vectors compare by value, so equal rules yield
            // equal keys.
            return RT.vector(new object[] { ((IFn)GameTypeVar.getRawRoot()).invoke(game), RT.get(game, RulesKey) });
        }

        public override bool HasArity(int arity)
        {
            return arity == 1;
        }
    }
}

/// <summary>
/// A protocol method applied to the game the state plays now (a :meta game's :sub-game): called
/// with the state and the method's other arguments.
/// </summary>
public class SubGameMethodFn : AFunction
{
    internal static Var InSubGameVar;
    /// <summary>
    /// Must be set before the first call; it is an IFn taking the game first and up to two further
    /// arguments.
    /// </summary>
    internal object method;

    static SubGameMethodFn()
    {
        InSubGameVar = RT.var("nornerio.integrated-client.design.game-protocol", "in-sub-game");
    }

    public override object invoke(object state)
    {
        // With no extra arguments, method itself is passed on, so it receives only the innermost
        // game.
        return ((IFn)InSubGameVar.getRawRoot()).invoke(method, state);
    }

    public override object invoke(object state, object a1)
    {
        // The extra argument is closed over in a fresh ArgsFn per call, because in-sub-game is
        // handed a function of the game alone.
        return ((IFn)InSubGameVar.getRawRoot()).invoke(new ArgsFn(method, a1, null, 1), state);
    }

    public override object invoke(object state, object a1, object a2)
    {
        return ((IFn)InSubGameVar.getRawRoot()).invoke(new ArgsFn(method, a1, a2, 2), state);
    }

    public override bool HasArity(int arity)
    {
        return arity >= 1 && arity <= 3;
    }

    /// <summary>(fn [game] (method game a1 ...)).</summary>
    public class ArgsFn : AFunction
    {
        readonly object method, a1, a2;
        /// <summary>
        /// n chooses the call arity, because a2 may itself be null; only n can tell the
        /// one-argument case from the two-argument one.
        /// </summary>
        readonly int n;

        public ArgsFn(object method, object a1, object a2, int n)
        {
            this.method = method;
            this.a1 = a1;
            this.a2 = a2;
            this.n = n;
        }

        public override object invoke(object game)
        {
            // Example: ArgsFn(m, x, null, 1) calls (m game x), while ArgsFn(m, x, null, 2) calls
            // (m game x nil) and passes the null through.
            return n == 1 ? ((IFn)method).invoke(game, a1) : ((IFn)method).invoke(game, a1, a2);
        }

        public override bool HasArity(int arity)
        {
            return arity == 1;
        }
    }
}

/// <summary>
/// (fn [state x] (cnt->moves (moves state x))): the moves a state offers, indexed by card count.
/// </summary>
public class CntMovesFn : AFunction
{
    internal static Var CntMovesVar;
    internal object moves;

    static CntMovesFn()
    {
        CntMovesVar = RT.var("nornerio.integrated-client.design.game-protocol", "cnt->moves");
    }

    public override object invoke(object state, object x)
    {
        return ((IFn)CntMovesVar.getRawRoot()).invoke(((IFn)moves).invoke(state, x));
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio.integrated_client.design
{
    static class GameProtocolMeta
    {
        /// <summary>
        /// Example: Arglists("d", new[] { "f", "state" }) yields {:arglists ([f state]) :doc "d"};
        /// each array becomes one vector, so several arrays describe several arities. The map holds
        /// no :private, :line or :file, so vars given it are public and carry no source position.
        /// </summary>
        internal static IPersistentMap Arglists(string doc, params string[][] arglists)
        {
            var vectors = new object[arglists.Length];
            for (int i = 0; i < arglists.Length; i++)
            {
                var syms = new object[arglists[i].Length];
                for (int j = 0; j < syms.Length; j++) syms[j] = Symbol.intern((string)null, arglists[i][j]);
                vectors[i] = RT.vector(syms);
            }
            return (IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create(vectors), Keyword.intern((string)null, "doc"), doc });
        }

        internal static IFn GameMethod(string name)
        {
            // The root is read now, not per call, so the returned function is the protocol method
            // as bound at this moment.
            return (IFn)RT.var("norsavel.game-protocols.game", name).getRawRoot();
        }

        internal static object InSubGame(string name)
        {
            var fn = new SubGameMethodFn();
            // Captures the method's current root, so the protocol namespace must be loaded before
            // this runs.
            fn.method = RT.var("norsavel.game-protocols.game", name).getRawRoot();
            return fn;
        }
    }

    /// <summary>
    /// (extend-protocol gp/Game nil ... IPersistentMap ...): no game answers nil to every method; a
    /// plain map stands for a game by holding each answer under the method's key.
    /// </summary>
    public static class game_protocol_expr_2
    {
        public static void eval()
        {
            // extend replaces a type's whole method map, so each call below lists every method for
            // its type; the protocol namespace must already be loaded for this root to be the
            // protocol.
            object game = RT.var("norsavel.game-protocols.game", "Game").getRawRoot();
            ((IFn)RT.var("clojure.core", "extend").getRawRoot()).invoke(null, game, RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "-properties"), new EmptyGameQuery(),
                Keyword.intern((string)null, "-advance"), new EmptyMoveApply(),
                Keyword.intern((string)null, "-hand-of"), new EmptySelectionHandler(),
                Keyword.intern((string)null, "-next-acts"), new EmptyGameStateQuery(),
                Keyword.intern((string)null, "-moves-from"), new EmptyCardsHandler(),
                Keyword.intern((string)null, "-sub-game-end?"), new EmptyGameProbe(),
                Keyword.intern((string)null, "-end?"), new EmptyGameCheck(),
                Keyword.intern((string)null, "-cards"), new EmptyCardsFilter(),
                Keyword.intern((string)null, "-player-count"), new EmptyGameReader(),
                Keyword.intern((string)null, "-summary"), new EmptyGameInspector(),
                Keyword.intern((string)null, "-instantiate-moves"), new EmptyFaceCardsHandler(),
                Keyword.intern((string)null, "-possible-moves"), new EmptyPositionHandler(),
                Keyword.intern((string)null, "-on-turn-moves"), new EmptyGameSupplier() }));
            ((IFn)RT.var("clojure.core", "extend").getRawRoot()).invoke(typeof(IPersistentMap), game, RT.mapUniqueKeys(new object[] {
                Keyword.intern((string)null, "-next-acts"), new NextActsAccessor(),
                Keyword.intern((string)null, "-advance"), new AdvanceAccessor(),
                Keyword.intern((string)null, "-hand-of"), new SelectedCardsAccessor(),
                Keyword.intern((string)null, "-properties"), new PropertiesAccessor(),
                Keyword.intern((string)null, "-moves-from"), new MovesFromAccessor(),
                Keyword.intern((string)null, "-sub-game-end?"), new SubGameEndAccessor(),
                Keyword.intern((string)null, "-end?"), new EndAccessor(),
                Keyword.intern((string)null, "-cards"), new CardsAccessor(),
                Keyword.intern((string)null, "-player-count"), new PlayerCountAccessor(),
                Keyword.intern((string)null, "-summary"), new SummaryAccessor(),
                Keyword.intern((string)null, "-instantiate-moves"), new InstantiateMovesAccessor(),
                Keyword.intern((string)null, "-possible-moves"), new PossibleMovesAccessor(),
                Keyword.intern((string)null, "-on-turn-moves"), new OnTurnMovesAccessor() }));
        }
    }

    public static class game_protocol_expr_3
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "game-type");
            v.bindRoot(new GameTypeReader());
            // game-rule looks this var up on every call, but system-map captures its root, so this
            // step must come before step 10.
            v.setMeta(GameProtocolMeta.Arglists("The game's :game-type, from its properties.", new[] { "game" }));
        }
    }

    public static class game_protocol_expr_4
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "in-sub-game");
            // SubGameMethodFn and GameRuleFn read this root on each call, so it only has to be
            // bound before the first such call, not before step 10.
            v.bindRoot(new SubGameDispatcher());
            v.setMeta(GameProtocolMeta.Arglists("Calls f with the game being played: a :meta game's :sub-game, as deep as they nest.", new[] { "f", "state" }));
        }
    }

    public static class game_protocol_expr_5
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "game-rule");
            v.bindRoot(new GameRuleFn());
            v.setMeta(GameProtocolMeta.Arglists("The rule the state plays by: its (sub-)game's type and :rules.", new[] { "state" }));
        }
    }

    public static class game_protocol_expr_6
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "out-act");
            // A set is itself a function: (out-act :play) gives :play and an act outside the set
            // gives nil, so the set doubles as a predicate.
            v.bindRoot(PersistentHashSet.create(RT.seq(new object[] { Keyword.intern((string)null, "play"), Keyword.intern((string)null, "pay-tribute"), Keyword.intern((string)null, "repay-tribute"), Keyword.intern((string)null, "bury") })));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "The acts that put cards out of the hand." }));
        }
    }

    public static class game_protocol_expr_7
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "memoize-by-rule");
            // system-map calls this root once at step 10, so rebinding it afterwards leaves the
            // functions already built there unchanged.
            v.bindRoot(new MemoizeByRuleFn());
            v.setMeta(GameProtocolMeta.Arglists("Memoizes f of [state cards] by the state's game-rule and the set of cards; a nil state clears the cache.", new[] { "f" }));
        }
    }

    public static class game_protocol_expr_8
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "memoize-last");
            v.bindRoot(new MemoizeLastFn());
            v.setMeta(GameProtocolMeta.Arglists("Memoizes f of [state pos] for the last state (by identity) and position.", new[] { "f" }));
        }
    }

    public static class game_protocol_expr_9
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "cnt->moves");
            // CntMovesFn reads this var on each call, so it may be bound after step 10, as long as
            // that happens before the first move count is requested.
            v.bindRoot(new FilteredMoveCardCounter());
            v.setMeta(GameProtocolMeta.Arglists("The interactive moves that put cards out, indexed by each card count they can be played with.", new[] { "moves" }));
        }
    }

    public static class game_protocol_expr_10
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.integrated-client.design.game-protocol", "system-map");
            // Both memoizers must already be bound; each invoke below creates a separate cache.
            IFn memoizeByRule = (IFn)RT.var("nornerio.integrated-client.design.game-protocol", "memoize-by-rule").getRawRoot();
            IFn memoizeLast = (IFn)RT.var("nornerio.integrated-client.design.game-protocol", "memoize-last").getRawRoot();
            var cntPossiMoves = new CntMovesFn();
            cntPossiMoves.moves = GameProtocolMeta.InSubGame("-possible-moves");
            var cntMovesFrom = new CntMovesFn();
            cntMovesFrom.moves = GameProtocolMeta.InSubGame("-moves-from");
            var subGameType = new SubGameMethodFn();
            // Applied through in-sub-game, game-type gives the innermost game's type rather than
            // the state's own.
            subGameType.method = RT.var("nornerio.integrated-client.design.game-protocol", "game-type").getRawRoot();
            // f-game-end? and f-advance-game call the protocol method on the state directly, so
            // they act on the outer game; every other entry reaches the sub-game first.
            // f-cnt->moves-from is cached by rule and card set, while f-cnt->possi-moves keeps
            // only the last state and position.
            v.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern("design", "f-sub-game-type"), subGameType,
                Keyword.intern("design", "f-next-acts"), GameProtocolMeta.InSubGame("-next-acts"),
                Keyword.intern("design", "f-on-turn-moves"), GameProtocolMeta.InSubGame("-on-turn-moves"),
                Keyword.intern("design", "f-cards"), GameProtocolMeta.InSubGame("-cards"),
                Keyword.intern("design", "f-instantiate-moves"), GameProtocolMeta.InSubGame("-instantiate-moves"),
                Keyword.intern("design", "f-sub-game-summary"), GameProtocolMeta.InSubGame("-summary"),
                Keyword.intern("design", "f-sub-game-end?"), GameProtocolMeta.InSubGame("-sub-game-end?"),
                Keyword.intern("design", "f-game-player-count"), GameProtocolMeta.InSubGame("-player-count"),
                Keyword.intern("design", "f-game-end?"), GameProtocolMeta.GameMethod("-end?"),
                Keyword.intern("design", "f-advance-game"), GameProtocolMeta.GameMethod("-advance"),
                Keyword.intern("design", "f-card-combis"), memoizeByRule.invoke(GameProtocolMeta.InSubGame("-combi-types")),
                Keyword.intern("design", "f-cnt->moves-from"), memoizeByRule.invoke(cntMovesFrom),
                Keyword.intern("design", "f-cnt->possi-moves"), memoizeLast.invoke(cntPossiMoves) }));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "doc"), "The design's game functions over norsavel.game-protocols.game, each on the game the state plays now." }));
        }
    }
}
