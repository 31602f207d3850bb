/*
 * Routes calls of protocol functions over the Game interface to an implementation chosen by the
 * runtime class of the game argument. Each factory takes a MethodImplCache and builds a dispatcher
 * holding that cache and a fallback function. On each call a dispatcher looks up the class of its
 * first argument in the cache. On a hit it invokes the cached function; on a miss it asks
 * clojure.core's -cache-protocol-fn to resolve one and invokes the result. The dispatcher reads a
 * cache that only its factory assigns, so the factory must run first; a separate small function
 * reads the :game-type key from a properties value.
 */
using clojure.lang;

public class UnaryGameDispatcher : AFunction {
    /// <summary>
    /// Resolved once in the static constructor; its root value is read afresh on every cache miss.
    /// </summary>
    internal static Var ProtocolFnVar;

    /// <summary>
    /// Handed to -cache-protocol-fn on a miss, which can use it for classes that implement the Game
    /// interface; it is set only by UnaryGameDispatcherFactory.
    /// </summary>
    internal clojure.lang.IFn fallbackFn;

    public override object invoke(object game) {
        MethodImplCache cache = ((AFunction)this).__methodImplCache;

        // Util.classOf gives the runtime class of game; fnFor returns null for a class not yet
        // resolved, as on the first call with a new kind of game.
        IFn cachedFn = cache.fnFor(Util.classOf(game));
        
        // On a miss, -cache-protocol-fn gets this dispatcher, the argument, the Game interface
        // type and the fallback, and returns the function to use. That function is then invoked
        // with the same argument, so a first call and a later cached call reach the same
        // implementation.
        return cachedFn != null ? ((IFn)cachedFn).invoke(game) : ((clojure.lang.IFn)((clojure.lang.IFn)ProtocolFnVar.getRawRoot()).invoke(this, game, typeof(global::norsavel.game_protocols.game.Game), fallbackFn)).invoke(game);
    }

    static UnaryGameDispatcher() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    /// <summary>
    /// Only one-argument calls are accepted, matching invoke.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}
public class UnaryGameDispatcherFactory : AFunction {
    internal static Var ProtocolFnVar;

    public override AFunction invokeTyped(object cache) {
        // Each call makes a new fallback and a new dispatcher, so dispatchers built from different
        // caches share no instance state.
        IFn fallback = new SummaryFn();

        UnaryGameDispatcher dispatcher = new UnaryGameDispatcher();
        dispatcher.fallbackFn = fallback;
        AFunction result = (AFunction)dispatcher;

        // The cast throws InvalidCastException if cache is not a MethodImplCache.
        result.__methodImplCache = (MethodImplCache)cache ; 
        
        return result;
    }


    public override object invoke(object cache) {
        return invokeTyped(cache);
    }

    static UnaryGameDispatcherFactory() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}
public class InstantiateMovesFn : AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object, object> {

    /// <summary>
    /// Calls the interface method directly; invoke's cast throws for a game object that does not
    /// implement Game.
    /// </summary>
    public object invokeTyped(global::norsavel.game_protocols.game.Game game, object moves, object cards) {
        return game._instantiate_moves(moves, cards);
    }


    public override object invoke(object game, object moves, object cards) {
        return invokeTyped((global::norsavel.game_protocols.game.Game)game, moves, cards);
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 3:
                return true;
            default:
                return false;
        }
    }

}
public class TernaryGameDispatcher : AFunction {
    internal static Var ProtocolFnVar;

    internal clojure.lang.IFn fallbackFn;

    public override object invoke(object game, object moves, object cards) {
        MethodImplCache cache = ((AFunction)this).__methodImplCache;

        // The lookup works as in UnaryGameDispatcher, but moves and cards pass through unchanged
        // to whichever function is chosen.
        IFn cachedFn = cache.fnFor(Util.classOf(game));
        
        return cachedFn != null ? ((IFn)cachedFn).invoke(game, moves, cards) : ((clojure.lang.IFn)((clojure.lang.IFn)ProtocolFnVar.getRawRoot()).invoke(this, game, typeof(global::norsavel.game_protocols.game.Game), fallbackFn)).invoke(game, moves, cards);
    }

    static TernaryGameDispatcher() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 3:
                return true;
            default:
                return false;
        }
    }

}
public class TernaryGameDispatcherFactory : AFunction {
    internal static Var ProtocolFnVar;

    public override AFunction invokeTyped(object cache) {
        // The fallback for the three-argument dispatcher goes straight to _instantiate_moves on
        // the interface.
        IFn fallback = new InstantiateMovesFn();

        TernaryGameDispatcher dispatcher = new TernaryGameDispatcher();
        dispatcher.fallbackFn = fallback;
        AFunction result = (AFunction)dispatcher;

        result.__methodImplCache = (MethodImplCache)cache ; 
        
        return result;
    }


    public override object invoke(object cache) {
        return invokeTyped(cache);
    }

    static TernaryGameDispatcherFactory() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    /// <summary>
    /// The factory takes one argument, the cache, even though the dispatcher it builds takes three.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}
public class RobotPlayFn : AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object, object> {

    public object invokeTyped(global::norsavel.game_protocols.game.Game game, object pos, object moves) {
        // Here pos and moves are passed through in the same order the interface method declares
        // them.
        return game._robot_play(pos, moves);
    }


    public override object invoke(object game, object pos, object moves) {
        return invokeTyped((global::norsavel.game_protocols.game.Game)game, pos, moves);
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 3:
                return true;
            default:
                return false;
        }
    }

}
public class RobotPlayDispatcher : AFunction {
    internal static Var ProtocolFnVar;

    internal clojure.lang.IFn fallbackFn;

    public override object invoke(object game, object pos, object moves) {
        MethodImplCache cache = ((AFunction)this).__methodImplCache;

        IFn cachedFn = cache.fnFor(Util.classOf(game));
        
        // If the cache has no entry for the game's class, the resolved function gets all three
        // original arguments, in the same order as on a hit.
        return cachedFn != null ? ((IFn)cachedFn).invoke(game, pos, moves) : ((clojure.lang.IFn)((clojure.lang.IFn)ProtocolFnVar.getRawRoot()).invoke(this, game, typeof(global::norsavel.game_protocols.game.Game), fallbackFn)).invoke(game, pos, moves);
    }

    static RobotPlayDispatcher() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 3:
                return true;
            default:
                return false;
        }
    }

}
public class RobotPlayDispatcherFactory : AFunction {
    internal static Var ProtocolFnVar;

    public override AFunction invokeTyped(object cache) {
        // This wiring follows the same pattern as the other factories; only the fallback and
        // dispatcher types differ.
        IFn fallback = new RobotPlayFn();

        RobotPlayDispatcher dispatcher = new RobotPlayDispatcher();
        dispatcher.fallbackFn = fallback;
        AFunction result = (AFunction)dispatcher;

        result.__methodImplCache = (MethodImplCache)cache ; 
        
        return result;
    }


    public override object invoke(object cache) {
        return invokeTyped(cache);
    }

    static RobotPlayDispatcherFactory() {
        ProtocolFnVar = RT.@var("clojure.core", "-cache-protocol-fn");
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}
public class GameTypeKeyAccessor : AFunction {
    internal static Keyword GameTypeKey;

    public override object invoke(object properties) {
        // Invoking the keyword looks it up in properties; a map without :game-type yields null.
        return ((clojure.lang.IFn)((Keyword)GameTypeKey)).invoke(properties);
    }

    static GameTypeKeyAccessor() {
        // Interned with no namespace, so it matches the plain :game-type key.
        GameTypeKey = Keyword.intern((string)null, "game-type");
    }

    public override bool HasArity(int arity) {
        switch (arity) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

namespace norsavel.game_protocols.game {
    // Interface defs
    public interface Game {
        /// <summary>
        /// The method names are munged Clojure names, where a _QMARK_ suffix stands for a trailing
        /// question mark. _combi_types is declared twice, once with one argument and once with two.
        /// </summary>
        object _on_turn();
        object _plays_from(object p0);
        object _next_acts();
        object _advance(object p0);
        object _cards(object p0);
        object _properties();
        object _order_by_strength(object p0);
        object _moves_from(object p0);
        object _hide_should_not_know(object p0, object p1, object p2);
        object _winner();
        object _sub_game_end_QMARK_();
        object _end_QMARK_();
        object _combi_types(object p0);
        object _combi_types(object p0, object p1);
        object _player_count();
        object _robot_play(object p0, object p1);
        object _combi_type(object p0);
        object _next_act();
        object _summary();
        object _score();
        object _on_table();
        object _robot_move(object p0, object p1);
        object _next_pos();
        object _possible_plays(object p0);
        object _instantiate_moves(object p0, object p1);
        object _hide_others_hand_cards(object p0);
        object _hand_of(object p0);
        object _possible_moves(object p0);
        object _on_turn_moves();
    }
}
