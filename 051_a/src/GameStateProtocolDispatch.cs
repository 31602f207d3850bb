/*
 * Routes a set of GameState protocol calls to the right implementation for the runtime class of
 * the game argument. Each protocol method gets three cooperating types: a function that casts its
 * first argument to GameState and calls the matching interface member; a dispatcher that first
 * checks its MethodImplCache by the argument's class and otherwise asks
 * clojure.core/-cache-protocol-fn to choose and cache an implementation; and a factory that wires
 * a fresh function into a new dispatcher and installs the cache it receives. A factory must build
 * a dispatcher before that dispatcher is invoked, because the factory sets Implementation and
 * __methodImplCache. Once a class has been resolved, later calls for that class take the cached
 * function directly.
 */
using clojure.lang;
using Magic;
using nornerio.gd;

/// <summary>
/// Dispatcher for a one-argument protocol method whose GameState implementation is the
/// PlayerCountFn instance supplied by GameStateDispatcherFactory.
/// </summary>
public class GameStateDispatcher : clojure.lang.AFunction {
    static GameStateDispatcher() {
    }
    /// <summary>
    /// Read through getRawRoot on every cache miss, so the current root of the clojure.core var is
    /// used each time rather than a value captured once.
    /// </summary>
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    /// <summary>
    /// Used when the target implements GameState directly; the factory sets it right after
    /// construction and before the dispatcher is handed out.
    /// </summary>
    internal clojure.lang.IFn Implementation;
    public GameStateDispatcher(
    ) {
    }
    public override object invoke(
      object game) {
        // The field is read again on each call because -cache-protocol-fn replaces
        // __methodImplCache on a miss; a copy kept across calls would miss forever.
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // The key is the runtime class of game alone, so two different GameState classes get
          // separate cache entries even though both resolve to Implementation.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          // On a hit the protocol lookup is skipped entirely and the cached function receives the
          // original argument.
          if(cachedFn != null)
            return cachedFn.invoke(
              game);
        }
    
        // On a miss, -cache-protocol-fn gets this dispatcher, the target, the GameState type and
        // Implementation; in clojure.core it returns Implementation when game is a GameState and
        // otherwise the extension registered for its class. It then stores that choice in this
        // dispatcher's cache, and throws IllegalArgumentException when neither exists.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        // Example: the first call with a GameState object misses, the cache gains that class
        // mapped to PlayerCountFn, and this line invokes it; a second call with the same class
        // returns from the hit branch instead.
        return protocolFn.invoke(
          game);
    }
    /// <summary>
    /// Only arity 1 is reported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Each invocation yields a new GameStateDispatcher, so dispatchers built by separate calls share
/// nothing except a cache object passed in twice.
/// </summary>
public class GameStateDispatcherFactory : clojure.lang.AFunction {
    static GameStateDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    /// <summary>
    /// The cast below throws InvalidCastException unless cache is a MethodImplCache; null passes
    /// the cast but makes the dispatcher's first fnFor call throw NullReferenceException.
    /// </summary>
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new PlayerCountFn();
        GameStateDispatcher dispatcher = new GameStateDispatcher();
        // Implementation is set before the dispatcher leaves this method because the miss path
        // hands it to -cache-protocol-fn.
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        // The cache is assigned through the AFunction view, where __methodImplCache is declared;
        // the dispatcher is not callable until this runs.
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    /// <summary>
    /// The untyped entry point forwards to invokeTyped, so both routes build the dispatcher the
    /// same way.
    /// </summary>
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    /// <summary>
    /// The factory takes only the cache, hence arity 1.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _score directly on a GameState and serves as the fallback Implementation of
/// ScoreDispatcher; the typed interface lets callers that already hold a GameState skip the cast.
/// </summary>
public class ScoreFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._score());
    }
    public override object invoke(
      object game) {
        // A non-GameState argument throws InvalidCastException here; on its miss path the
        // dispatcher returns this function only for targets that are GameState.
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Follows the same hit-then-resolve path as GameStateDispatcher for _score; it declares no
/// constructor, so the implicit default one is used.
/// </summary>
public class ScoreDispatcher : clojure.lang.AFunction {
    static ScoreDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // The class of game alone selects the entry; a cache that already maps this class
          // returns the same function for every such call.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              game));
        }
    
        // A miss also rewrites this dispatcher's cache, so the next call with the same class
        // returns from the hit branch above.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Pairs a new ScoreFunction with a new ScoreDispatcher and the supplied cache.
/// </summary>
public class ScoreDispatcherFactory : clojure.lang.AFunction {
    static ScoreDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new ScoreFunction();
        ScoreDispatcher dispatcher = new ScoreDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        // The cast throws InvalidCastException unless cache is a MethodImplCache.
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _end_QMARK_ on the game and returns its result unchanged as an object.
/// </summary>
public class EndedFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._end_QMARK_());
    }
    public override object invoke(
      object game) {
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _end_QMARK_; like GameStateDispatcher and TurnDispatcher it declares an explicit
/// empty public constructor, which leaves Implementation null until the factory sets it.
/// </summary>
public class EndedDispatcher : clojure.lang.AFunction {
    static EndedDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public EndedDispatcher(
    ) {
    }
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // Cache lookup by the runtime class of game; a hit returns before the var is touched.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return cachedFn.invoke(
              game);
        }
    
        // The GameState type passed here is what lets -cache-protocol-fn return EndedFunction for
        // direct implementers instead of searching protocol extensions.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return protocolFn.invoke(
          game);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _end_QMARK_ dispatcher and binds it to the cache given by the caller.
/// </summary>
public class EndedDispatcherFactory : clojure.lang.AFunction {
    static EndedDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        // A fresh EndedFunction per dispatcher; it holds no state, so instances are
        // interchangeable.
        clojure.lang.IFn implementation = new EndedFunction();
        EndedDispatcher dispatcher = new EndedDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Two-argument function: only game is cast to GameState, while selected passes to _cards
/// untouched.
/// </summary>
public class CardsFunction : clojure.lang.AFunction, Magic.Function<object, GameState, object> {
    public object invokeTyped(
      GameState game,
      object selected) {
        return(game._cards(
          selected));
    }
    public override object invoke(
      object game,
      object selected) {
        // An InvalidCastException arises only from game; selected may be any object, including
        // null.
        return(this.invokeTyped(
          (GameState) game,
          selected));
    }
    public override bool HasArity(
      int i) {
        if(i != 2) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for the two-argument _cards call; it keeps no constructor of its own.
/// </summary>
public class CardsDispatcher : clojure.lang.AFunction {
    static CardsDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game,
      object selected) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // Dispatch depends on game only; selected plays no part in choosing the implementation.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              
              game,
              
              selected));
        }
    
        // Only game goes to -cache-protocol-fn for resolution; selected is held back and given to
        // whichever function comes back.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        // Both arguments reach the resolved function in their original order.
        return(protocolFn.invoke(
          game,
          selected));
    }
    /// <summary>
    /// Arity 2 is reported to match the two-argument invoke override.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 2) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// The factory keeps arity 1 because it takes only the cache, even though the dispatcher it builds
/// takes two arguments.
/// </summary>
public class CardsDispatcherFactory : clojure.lang.AFunction {
    static CardsDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new CardsFunction();
        CardsDispatcher dispatcher = new CardsDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _on_turn on a GameState; the cast in invoke is the only check of the argument's type.
/// </summary>
public class TurnFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._on_turn());
    }
    public override object invoke(
      object game) {
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _on_turn, constructed by TurnDispatcherFactory with TurnFunction as its
/// Implementation.
/// </summary>
public class TurnDispatcher : clojure.lang.AFunction {
    static TurnDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public TurnDispatcher(
    ) {
    }
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // The hit branch depends on earlier misses having filled the cache for this class.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return cachedFn.invoke(
              game);
        }
    
        // If game neither implements GameState nor has an extension for its class,
        // -cache-protocol-fn throws and nothing is cached.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return protocolFn.invoke(
          game);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _on_turn dispatcher and installs the caller's cache on it.
/// </summary>
public class TurnDispatcherFactory : clojure.lang.AFunction {
    static TurnDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        // Implementation is chosen here and nowhere else; substituting a different function
        // changes what direct GameState implementers get.
        clojure.lang.IFn implementation = new TurnFunction();
        TurnDispatcher dispatcher = new TurnDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Three-argument function forwarding i and cards to _instantiate_moves after casting game.
/// </summary>
public class InstantiateMovesFunction : clojure.lang.AFunction, Magic.Function<object, GameState, object, object> {
    public object invokeTyped(
      GameState game,
      object i,
      object cards) {
        // i and cards are passed through as objects; any checking of them happens inside
        // _instantiate_moves.
        return(game._instantiate_moves(
          i,
          cards));
    }
    public override object invoke(
      object game,
      object i,
      object cards) {
        return(this.invokeTyped(
          (GameState) game,
          i,
          cards));
    }
    /// <summary>
    /// The parameter i here is the arity being asked about and is unrelated to the i argument of
    /// invoke; only 3 is accepted.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 3) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for the three-argument _instantiate_moves call.
/// </summary>
public class InstantiateMovesDispatcher : clojure.lang.AFunction {
    static InstantiateMovesDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game,
      object i,
      object cards) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // As in the other dispatchers, only the class of game forms the key; i and cards never
          // affect the choice.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              
              game,
              
              i,
              
              cards));
        }
    
        // Resolution receives game alone; i and cards are held until the resolved function is
        // called.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        // The arguments are passed in the order game, i, cards, which must match the resolved
        // function's parameters.
        return(protocolFn.invoke(
          game,
          i,
          cards));
    }
    public override bool HasArity(
      int i) {
        if(i != 3) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _instantiate_moves dispatcher; like every factory here it takes a single argument.
/// </summary>
public class InstantiateMovesDispatcherFactory : clojure.lang.AFunction {
    static InstantiateMovesDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new InstantiateMovesFunction();
        InstantiateMovesDispatcher dispatcher = new InstantiateMovesDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _finish_orders on the cast game and returns its result.
/// </summary>
public class FinishOrdersFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._finish_orders());
    }
    public override object invoke(
      object game) {
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _finish_orders, using the same cache-then-resolve path.
/// </summary>
public class FinishOrdersDispatcher : clojure.lang.AFunction {
    static FinishOrdersDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // Reads the cache as it stands now; a miss on an earlier call may already have added
          // this class.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              game));
        }
    
        // The argument list for -cache-protocol-fn is identical across the one-argument
        // dispatchers; only Implementation differs.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Pairs a FinishOrdersFunction with a new FinishOrdersDispatcher and the given cache.
/// </summary>
public class FinishOrdersDispatcherFactory : clojure.lang.AFunction {
    static FinishOrdersDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new FinishOrdersFunction();
        FinishOrdersDispatcher dispatcher = new FinishOrdersDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _next_acts on a GameState and returns whatever it yields, unchanged.
/// </summary>
public class NextActsFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._next_acts());
    }
    public override object invoke(
      object game) {
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _next_acts; Implementation stays null until NextActsDispatcherFactory assigns it.
/// </summary>
public class NextActsDispatcher : clojure.lang.AFunction {
    static NextActsDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // The class of game selects the cache entry; a hit bypasses the var completely.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              game));
        }
    
        // On a miss the var's current root is invoked, and the function it returns is called
        // immediately with the same argument.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _next_acts dispatcher around the supplied cache.
/// </summary>
public class NextActsDispatcherFactory : clojure.lang.AFunction {
    static NextActsDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new NextActsFunction();
        NextActsDispatcher dispatcher = new NextActsDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Two-argument function: game is cast, and pos is passed as is to _hide_others_hand_cards.
/// </summary>
public class HideOthersHandCardsFunction : clojure.lang.AFunction, Magic.Function<object, GameState, object> {
    public object invokeTyped(
      GameState game,
      object pos) {
        // pos is forwarded untouched; no range or type check happens at this layer.
        return(game._hide_others_hand_cards(
          pos));
    }
    public override object invoke(
      object game,
      object pos) {
        return(this.invokeTyped(
          (GameState) game,
          pos));
    }
    public override bool HasArity(
      int i) {
        if(i != 2) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _hide_others_hand_cards; pos is carried through but never used to choose the
/// implementation.
/// </summary>
public class HideOthersHandCardsDispatcher : clojure.lang.AFunction {
    static HideOthersHandCardsDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game,
      object pos) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          // Hit path: the cached function receives game and pos in the original order.
          if(cachedFn != null)
            return(cachedFn.invoke(
              
              game,
              
              pos));
        }
    
        // Resolution looks at game only; pos waits for the call on the returned function.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game,
          pos));
    }
    public override bool HasArity(
      int i) {
        if(i != 2) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// The factory builds the two-argument dispatcher but itself takes only the cache.
/// </summary>
public class HideOthersHandCardsDispatcherFactory : clojure.lang.AFunction {
    static HideOthersHandCardsDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new HideOthersHandCardsFunction();
        HideOthersHandCardsDispatcher dispatcher = new HideOthersHandCardsDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Calls _game_result on the cast game.
/// </summary>
public class GameResultFunction : clojure.lang.AFunction, Magic.Function<object, GameState> {
    public object invokeTyped(
      GameState game) {
        return(game._game_result());
    }
    public override object invoke(
      object game) {
        return(this.invokeTyped((GameState) game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Dispatcher for _game_result, filled in by GameResultDispatcherFactory.
/// </summary>
public class GameResultDispatcher : clojure.lang.AFunction {
    static GameResultDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // Cache lookup by class; entries appear only after a miss has gone through
          // -cache-protocol-fn.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              game));
        }
    
        // Example: an object whose class has no extension and does not implement GameState makes
        // -cache-protocol-fn throw, so the line below is never reached.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game));
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _game_result dispatcher and sets its cache.
/// </summary>
public class GameResultDispatcherFactory : clojure.lang.AFunction {
    static GameResultDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        clojure.lang.IFn implementation = new GameResultFunction();
        GameResultDispatcher dispatcher = new GameResultDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Supports both the two- and three-argument forms of _combi_types; each invoke overload casts game
/// and forwards to the matching invokeTyped.
/// </summary>
public class CombiTypesFunction : clojure.lang.AFunction, Magic.Function<object, GameState, object>, Magic.Function<object, GameState, object, object> {
    public object invokeTyped(
      GameState game,
      object cards) {
        // Two-argument form: cards alone is forwarded, and the _combi_types overload without opts
        // is chosen.
        return(game._combi_types(
          cards));
    }
    public override object invoke(
      object game,
      object cards) {
        return(this.invokeTyped(
          (GameState) game,
          cards));
    }
    /// <summary>
    /// Three-argument form: opts is forwarded as a separate argument to the other _combi_types
    /// overload.
    /// </summary>
    public object invokeTyped(
      GameState game,
      object cards,
      object opts) {
        return(game._combi_types(
          cards,
          opts));
    }
    public override object invoke(
      object game,
      object cards,
      object opts) {
        return(this.invokeTyped(
          (GameState) game,
          cards,
          opts));
    }
    /// <summary>
    /// Accepts both 2 and 3, matching the two invoke overloads; any other count is refused.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 2 && i != 3) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// The only dispatcher here with two invoke overloads; both share one cache and one Implementation.
/// </summary>
public class CombiTypesDispatcher : clojure.lang.AFunction {
    static CombiTypesDispatcher() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    internal clojure.lang.IFn Implementation;
    public override object invoke(
      object game,
      object cards) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // The cache key ignores arity, so one entry for a class serves both the two- and
          // three-argument calls.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              
              game,
              
              cards));
        }
    
        // A miss from either overload caches the same function, which must accept both arities;
        // CombiTypesFunction does.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        return(protocolFn.invoke(
          game,
          cards));
    }
    /// <summary>
    /// Three-argument overload, repeating the lookup and resolution steps with opts added.
    /// </summary>
    public override object invoke(
      object game,
      object cards,
      object opts) {
        clojure.lang.MethodImplCache methodImplCache = 
          this.__methodImplCache;
    
        {
          // This may hit an entry cached by an earlier two-argument call for the same class.
          clojure.lang.IFn cachedFn = 
            methodImplCache.fnFor(
              clojure.lang.Util.classOf(
                game));
        
          if(cachedFn != null)
            return(cachedFn.invoke(
              
              game,
              
              cards,
              
              opts));
        }
    
        // Resolution still receives game alone; cards and opts are kept for the call on the
        // returned function.
        clojure.lang.IFn protocolFn = ((clojure.lang.IFn) ((clojure.lang.IFn) 
          ProtocolFnVar.getRawRoot()).invoke(
            this,
            game,
            typeof(GameState),
            Implementation));
        // Calls the resolved function with three arguments, so it reaches the opts overload of
        // _combi_types.
        return(protocolFn.invoke(
          game,
          cards,
          opts));
    }
    /// <summary>
    /// Reports 2 and 3 in line with the overrides above.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 2 && i != 3) {
          return(false);
        }
        return(true);
    }
}
/// <summary>
/// Builds the _combi_types dispatcher; the factory itself accepts only the cache.
/// </summary>
public class CombiTypesDispatcherFactory : clojure.lang.AFunction {
    static CombiTypesDispatcherFactory() {
    }
    internal static readonly clojure.lang.Var ProtocolFnVar = RT.var(
      "clojure.core", "-cache-protocol-fn");
    
    public clojure.lang.AFunction invokeTyped(
      object cache) {
        // CombiTypesFunction is the Implementation because it is the one function here that
        // handles both arities the dispatcher can receive.
        clojure.lang.IFn implementation = new CombiTypesFunction();
        CombiTypesDispatcher dispatcher = new CombiTypesDispatcher();
        dispatcher.Implementation = implementation;
        clojure.lang.AFunction result = dispatcher;
        result.__methodImplCache = 
          (clojure.lang.MethodImplCache)cache;
        return result;
    }
    public override object invoke(
      object cache) {
        return this.invokeTyped(
          cache);
    }
    /// <summary>
    /// Only arity 1 is accepted, since the factory's sole argument is the cache.
    /// </summary>
    public override bool HasArity(
      int i) {
        if(i != 1) {
          return(false);
        }
        return(true);
    }
}
