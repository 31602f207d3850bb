public class ProtocolCacheFactory : clojure.lang.AFunction
{
    /// <summary>
    /// The Var is resolved once, in the static constructor. Each cache miss still reads its root
    /// again, so a later rebinding of the root is picked up.
    /// </summary>
    static internal clojure.lang.Var CacheProtocolFnVar;
    static ProtocolCacheFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    ProtocolCacheFactory()
    : base()
    {
    }

    /// <summary>
    /// Builds the dispatcher for one protocol function from a cache handed in by the runtime. The
    /// argument must be a clojure.lang.MethodImplCache, or the cast below throws
    /// InvalidCastException.
    /// </summary>
    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        // The typed function is built first so that it exists before the dispatcher that will use
        // it is handed out.
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new MovesFromFn());
        MovesFromDispatch f__23814__auto__ = new MovesFromDispatch();
        f__23814__auto__.Implementation = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        // The dispatcher reads this cache on every call, so it must be set before the function is
        // returned. A dispatcher with no cache would throw NullReferenceException on its first
        // call.
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        // The factory takes exactly one argument, the cache. Every other count is reported as
        // unsupported.
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls the game's own _cards method directly. The dispatcher falls back to this function when the
/// cache has no entry for the game's class.
/// </summary>
public class CardsFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>
{
    public
    CardsFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8266, object gf__selected__8267)
    {
        return gf__game__8266._cards(gf__selected__8267);
    }

    /// <summary>
    /// The untyped entry point casts to Game. A value of another type throws InvalidCastException.
    /// Null passes the cast, then fails with NullReferenceException on the method call.
    /// </summary>
    public override object invoke(object gf__game__8266, object gf__selected__8267)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8266, gf__selected__8267);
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

/// <summary>
/// Sends cards calls to the implementation for the runtime class of the first argument. It looks
/// that class up in the cache that the factory installed.
/// </summary>
public class CardsDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static CardsDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CardsDispatch()
    : base()
    {
    }

    /// <summary>
    /// The first argument alone picks the implementation. The second is passed along unchanged.
    /// </summary>
    public override object invoke(object gf__game__8269, object gf__selected__8270)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        // A null result means this class has not been looked up yet. It does not mean that no
        // implementation exists.
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8269));
        // On a miss, -cache-protocol-fn gets this dispatcher, the target, the Game interface type
        // and the fallback function. It returns the function to call, and that function is then
        // called with the same arguments. A hit skips the lookup and calls the cached function
        // straight away.
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8269, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8269, gf__selected__8270)
             : (temp__23813__auto__).invoke(gf__game__8269, gf__selected__8270);
    }

    public override bool HasArity(int arity)
    {
        // Only two arguments are accepted, the game and the selection. This must stay the same as
        // the arity of CardsFn.
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

public class CardsFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static CardsFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CardsFactory()
    : base()
    {
    }

    /// <summary>
    /// The cache argument must be a MethodImplCache. The new dispatcher keeps CardsFn as the
    /// fallback used for lookups.
    /// </summary>
    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new CardsFn());
        CardsDispatch f__23814__auto__ = new CardsDispatch();
        // InnerFn has to be set before the dispatcher is returned. A cache miss passes it to
        // -cache-protocol-fn, so an unset field would send null there.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _next_pos on the game. The game is the only argument.
/// </summary>
public class NextPosFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    NextPosFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8273)
    {
        return gf__game__8273._next_pos();
    }

    public override object invoke(object gf__game__8273)
    {
        // A non-Game argument throws InvalidCastException. Null fails on the method call.
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8273);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class NextPosDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static NextPosDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    NextPosDispatch()
    : base()
    {
    }

    /// <summary>
    /// One-argument dispatch. The lookup is keyed on the runtime class of the game alone.
    /// </summary>
    public override object invoke(object gf__game__8275)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8275));
        // On a miss, the function returned by -cache-protocol-fn is called with the same single
        // argument.
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8275, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8275)
             : (temp__23813__auto__).invoke(gf__game__8275);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class NextPosFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static NextPosFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    NextPosFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new NextPosFn());
        NextPosDispatch f__23814__auto__ = new NextPosDispatch();
        // The fallback function must be in place before the dispatcher can be called.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _possible_plays on the game. The position is passed along without any checks.
/// </summary>
public class PossiblePlaysFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>
{
    public
    PossiblePlaysFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8278, object gf__pos__8279)
    {
        return gf__game__8278._possible_plays(gf__pos__8279);
    }

    public override object invoke(object gf__game__8278, object gf__pos__8279)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8278, gf__pos__8279);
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

public class PossiblePlaysDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static PossiblePlaysDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    PossiblePlaysDispatch()
    : base()
    {
    }

    /// <summary>
    /// The position plays no part in choosing the implementation. Only the class of the game does.
    /// </summary>
    public override object invoke(object gf__game__8281, object gf__pos__8282)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8281));
        // A miss resolves the implementation through -cache-protocol-fn and calls the result at
        // once. A hit calls the cached function.
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8281, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8281, gf__pos__8282)
             : (temp__23813__auto__).invoke(gf__game__8281, gf__pos__8282);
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

public class PossiblePlaysFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static PossiblePlaysFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    PossiblePlaysFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new PossiblePlaysFn());
        PossiblePlaysDispatch f__23814__auto__ = new PossiblePlaysDispatch();
        // The PossiblePlaysFn fallback is wired in before the cache is attached.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _combi_type on the game with the given cards.
/// </summary>
public class CombiTypeFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>
{
    public
    CombiTypeFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8285, object gf__cards__8286)
    {
        return gf__game__8285._combi_type(gf__cards__8286);
    }

    public override object invoke(object gf__game__8285, object gf__cards__8286)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8285, gf__cards__8286);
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

public class CombiTypeDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static CombiTypeDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CombiTypeDispatch()
    : base()
    {
    }

    /// <summary>
    /// Dispatch is on the game's class. The cards are passed along unchanged.
    /// </summary>
    public override object invoke(object gf__game__8288, object gf__cards__8289)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8288));
        // The miss path and the hit path both call the chosen function with the same two
        // arguments.
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8288, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8288, gf__cards__8289)
             : (temp__23813__auto__).invoke(gf__game__8288, gf__cards__8289);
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

public class CombiTypeFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static CombiTypeFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CombiTypeFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new CombiTypeFn());
        CombiTypeDispatch f__23814__auto__ = new CombiTypeDispatch();
        // The fallback is CombiTypeFn, the single-combination form. CombiTypesFn is the plural
        // form and has its own factory.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _on_turn_moves on the game. It takes no other argument.
/// </summary>
public class OnTurnMovesFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    OnTurnMovesFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8292)
    {
        return gf__game__8292._on_turn_moves();
    }

    public override object invoke(object gf__game__8292)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8292);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class OnTurnMovesDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static OnTurnMovesDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    OnTurnMovesDispatch()
    : base()
    {
    }

    /// <summary>
    /// Single-argument dispatch, keyed on the runtime class of the game.
    /// </summary>
    public override object invoke(object gf__game__8294)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8294));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8294, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8294)
             : (temp__23813__auto__).invoke(gf__game__8294);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class OnTurnMovesFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static OnTurnMovesFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    OnTurnMovesFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new OnTurnMovesFn());
        OnTurnMovesDispatch f__23814__auto__ = new OnTurnMovesDispatch();
        // The fallback has to be assigned before the dispatcher is returned to the caller.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _score on the game.
/// </summary>
public class ScoreFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    ScoreFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8297)
    {
        return gf__game__8297._score();
    }

    public override object invoke(object gf__game__8297)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8297);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ScoreDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static ScoreDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    ScoreDispatch()
    : base()
    {
    }

    /// <summary>
    /// Dispatch is keyed on the class of the game. On a miss, -cache-protocol-fn supplies the
    /// function to call.
    /// </summary>
    public override object invoke(object gf__game__8299)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8299));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8299, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8299)
             : (temp__23813__auto__).invoke(gf__game__8299);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ScoreFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static ScoreFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    ScoreFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new ScoreFn());
        ScoreDispatch f__23814__auto__ = new ScoreDispatch();
        // The ScoreFn fallback is installed ahead of the cache.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _winner on the game.
/// </summary>
public class WinnerFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    WinnerFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8302)
    {
        return gf__game__8302._winner();
    }

    public override object invoke(object gf__game__8302)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8302);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class WinnerDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static WinnerDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    WinnerDispatch()
    : base()
    {
    }

    /// <summary>
    /// Single-argument dispatch. On a miss, the lookup goes through -cache-protocol-fn with
    /// WinnerFn as the fallback.
    /// </summary>
    public override object invoke(object gf__game__8304)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8304));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8304, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8304)
             : (temp__23813__auto__).invoke(gf__game__8304);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class WinnerFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static WinnerFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    WinnerFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new WinnerFn());
        WinnerDispatch f__23814__auto__ = new WinnerDispatch();
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _sub_game_end_QMARK_ on the game. The result is returned as it comes, as an object.
/// </summary>
public class SubGameEndFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    SubGameEndFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8307)
    {
        return gf__game__8307._sub_game_end_QMARK_();
    }

    public override object invoke(object gf__game__8307)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8307);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class SubGameEndDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static SubGameEndDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    SubGameEndDispatch()
    : base()
    {
    }

    /// <summary>
    /// Single-argument dispatch, keyed on the class of the game.
    /// </summary>
    public override object invoke(object gf__game__8309)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8309));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8309, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8309)
             : (temp__23813__auto__).invoke(gf__game__8309);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class SubGameEndFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static SubGameEndFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    SubGameEndFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new SubGameEndFn());
        SubGameEndDispatch f__23814__auto__ = new SubGameEndDispatch();
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _plays_from on the game with the given cards.
/// </summary>
public class PlaysFromFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>
{
    public
    PlaysFromFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8312, object gf__cards__8313)
    {
        return gf__game__8312._plays_from(gf__cards__8313);
    }

    public override object invoke(object gf__game__8312, object gf__cards__8313)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8312, gf__cards__8313);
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

public class PlaysFromDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static PlaysFromDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    PlaysFromDispatch()
    : base()
    {
    }

    /// <summary>
    /// Only the game's class picks the implementation. The cards are passed along unchanged.
    /// </summary>
    public override object invoke(object gf__game__8315, object gf__cards__8316)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8315));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8315, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8315, gf__cards__8316)
             : (temp__23813__auto__).invoke(gf__game__8315, gf__cards__8316);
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

public class PlaysFromFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static PlaysFromFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    PlaysFromFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new PlaysFromFn());
        PlaysFromDispatch f__23814__auto__ = new PlaysFromDispatch();
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _hide_others_hand_cards with the position of the seat.
/// </summary>
public class HideOthersHandCardsFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>
{
    public
    HideOthersHandCardsFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8319, object gf__pos__8320)
    {
        return gf__game__8319._hide_others_hand_cards(gf__pos__8320);
    }

    public override object invoke(object gf__game__8319, object gf__pos__8320)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8319, gf__pos__8320);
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

public class HideOthersHandCardsDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static HideOthersHandCardsDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    HideOthersHandCardsDispatch()
    : base()
    {
    }

    /// <summary>
    /// Dispatch is on the game's class. The position is passed along unchanged.
    /// </summary>
    public override object invoke(object gf__game__8322, object gf__pos__8323)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8322));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8322, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8322, gf__pos__8323)
             : (temp__23813__auto__).invoke(gf__game__8322, gf__pos__8323);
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

public class HideOthersHandCardsFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static HideOthersHandCardsFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    HideOthersHandCardsFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new HideOthersHandCardsFn());
        HideOthersHandCardsDispatch f__23814__auto__ = new HideOthersHandCardsDispatch();
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _robot_move with the position and gs. This is the only three-argument function in this
/// set.
/// </summary>
public class RobotMoveFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object, object>
{
    public
    RobotMoveFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8326, object gf__pos__8327, object gs)
    {
        return gf__game__8326._robot_move(gf__pos__8327, gs);
    }

    public override object invoke(object gf__game__8326, object gf__pos__8327, object gs)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8326, gf__pos__8327, gs);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}

public class RobotMoveDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static RobotMoveDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    RobotMoveDispatch()
    : base()
    {
    }

    /// <summary>
    /// All three arguments go to the chosen function. Only the first one decides which function
    /// that is.
    /// </summary>
    public override object invoke(object gf__game__8330, object gf__pos__8331, object gs)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8330));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8330, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8330, gf__pos__8331, gs)
             : (temp__23813__auto__).invoke(gf__game__8330, gf__pos__8331, gs);
    }

    public override bool HasArity(int arity)
    {
        // Exactly three arguments are accepted. This must stay the same as the arity of
        // RobotMoveFn.
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}

public class RobotMoveFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static RobotMoveFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    RobotMoveFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new RobotMoveFn());
        RobotMoveDispatch f__23814__auto__ = new RobotMoveDispatch();
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Supports both two arguments and three arguments, with opts as the third. Each count goes to the
/// _combi_types overload with the same number of arguments.
/// </summary>
public class CombiTypesFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game, object>, Magic.Function<object, global::norsavel.game_protocols.game.Game, object, object>
{
    public
    CombiTypesFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8335, object gf__cards__8336)
    {
        return gf__game__8335._combi_types(gf__cards__8336);
    }

    public override object invoke(object gf__game__8335, object gf__cards__8336)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8335, gf__cards__8336);
    }

    /// <summary>
    /// The three-argument form passes opts to the game's own overload.
    /// </summary>
    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8337, object gf__cards__8338, object gf__opts__8339)
    {
        return gf__game__8337._combi_types(gf__cards__8338, gf__opts__8339);
    }

    public override object invoke(object gf__game__8337, object gf__cards__8338, object gf__opts__8339)
    {
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8337, gf__cards__8338, gf__opts__8339);
    }

    public override bool HasArity(int arity)
    {
        // Two and three arguments are accepted. Any other count is reported as unsupported.
        if (arity != 2 && arity != 3)
        {
            return false;
        }
        return true;
    }
}

public class CombiTypesDispatch : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    internal clojure.lang.IFn InnerFn;
    static CombiTypesDispatch()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CombiTypesDispatch()
    : base()
    {
    }

    /// <summary>
    /// Two-argument path. It shares the same cache with the three-argument path below.
    /// </summary>
    public override object invoke(object gf__game__8342, object gf__cards__8343)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8342));
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8342, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8342, gf__cards__8343)
             : (temp__23813__auto__).invoke(gf__game__8342, gf__cards__8343);
    }

    /// <summary>
    /// Three-argument path. A class that was cached by the two-argument path is reused here, so the
    /// cached function must accept both arities.
    /// </summary>
    public override object invoke(object gf__game__8344, object gf__cards__8345, object gf__opts__8346)
    {
        clojure.lang.MethodImplCache cache__23812__auto__ = this.__methodImplCache;
        clojure.lang.IFn temp__23813__auto__ = cache__23812__auto__.fnFor(clojure.lang.Util.classOf(gf__game__8344));
        // On a miss, the lookup is the same as in the two-argument path. Only the arguments passed
        // to the resolved function differ.
        return (temp__23813__auto__ == null)
             ? ((clojure.lang.IFn)CacheProtocolFnVar.getRawRoot().invoke(this, gf__game__8344, typeof(global::norsavel.game_protocols.game.Game), this.InnerFn)).invoke(gf__game__8344, gf__cards__8345, gf__opts__8346)
             : (temp__23813__auto__).invoke(gf__game__8344, gf__cards__8345, gf__opts__8346);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2 && arity != 3)
        {
            return false;
        }
        return true;
    }
}

public class CombiTypesFactory : clojure.lang.AFunction
{
    static internal clojure.lang.Var CacheProtocolFnVar;
    static CombiTypesFactory()
    {
        CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
    }

    public
    CombiTypesFactory()
    : base()
    {
    }

    public override clojure.lang.AFunction invokeTyped(object cache__23812__auto__)
    {
        clojure.lang.IFn temp__23813__auto__ = (clojure.lang.IFn)(new CombiTypesFn());
        CombiTypesDispatch f__23814__auto__ = new CombiTypesDispatch();
        // One fallback, CombiTypesFn, serves both arities of the dispatcher.
        f__23814__auto__.InnerFn = temp__23813__auto__;
        clojure.lang.AFunction fun__23815__auto__ = (clojure.lang.AFunction)f__23814__auto__;
        fun__23815__auto__.__methodImplCache = (clojure.lang.MethodImplCache)cache__23812__auto__;
        return fun__23815__auto__;
    }

    public override object invoke(object cache__23812__auto__)
    {
        return this.invokeTyped(cache__23812__auto__);
    }

    public override bool HasArity(int arity)
    {
        // The factory itself takes only the cache, whatever arities the dispatcher supports.
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls _summary on the game.
/// </summary>
public class SummaryFn : clojure.lang.AFunction, Magic.Function<object, global::norsavel.game_protocols.game.Game>
{
    public
    SummaryFn()
    : base()
    {
    }

    public object invokeTyped(global::norsavel.game_protocols.game.Game gf__game__8350)
    {
        return gf__game__8350._summary();
    }

    public override object invoke(object gf__game__8350)
    {
        // A non-Game argument throws InvalidCastException. Null fails on the method call.
        return invokeTyped((global::norsavel.game_protocols.game.Game)gf__game__8350);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
