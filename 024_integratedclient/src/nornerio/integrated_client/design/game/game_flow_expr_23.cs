/*
 * Installs the root value of the game-flow var wrap-retry-on-network-error and defines small
 * lookup functions that read from a context's :db-kv value. eval binds the var to a
 * NetworkRetryWrapper and attaches source metadata, including a single arglist of f and delay-ms.
 * Calling that wrapper with an inner function and a delay builds a RetryDataSyncFn holding both
 * and returns it carrying its own metadata. The two-argument getters call the :db-kv value with a
 * game-flow namespaced key. The one-argument input classes accept a map or a seq of alternating
 * keys and values and return a one-element vector of its :db-kv entry.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
    /// <summary>
    /// Holds the one top-level step that sets up the var; nothing is bound until eval is called.
    /// </summary>
    public static class game_flow_expr_23
    {
        /// <summary>
        /// Calling eval again binds a fresh wrapper as the root and replaces the var's metadata,
        /// because bindRoot and setMeta both overwrite what was there.
        /// </summary>
        public static void eval()
        {
            // RT.var finds or interns the var by namespace and name, so this step does not depend
            // on the var already existing.
            Var wrapVar = RT.var( "nornerio.integrated-client.design.game.game-flow", "wrap-retry-on-network-error" );
            // The wrapper becomes the var's root value, which is what callers see unless a thread
            // has its own dynamic binding.
            wrapVar.bindRoot( new NetworkRetryWrapper() );
            wrapVar.setMeta( new PersistentArrayMap( new object[] {
                    Keyword.intern( null, "line" ), 395,
                    Keyword.intern( null, "column" ), 2,
                    Keyword.intern( null, "arglists" ), PersistentList.create( new object[] {
                        RT.vector( Symbol.intern( null, "f" ), Symbol.intern( null, "delay-ms" ) )
                    } ),
                    Keyword.intern( null, "doc" ), "网络异常时静默调度重试：按 from-effect 重发 data-sync，不展示错误提示。\n   同 from-effect 共用 timer-id，重复失败时只保留最后一次重试，避免堆积。\n   非网络错误（含服务端业务失败、成功）仍走内层 f。",
                    Keyword.intern( null, "file" ), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_flow.clj",
                    Keyword.intern( null, "source-span" ),
                    new PersistentArrayMap( new object[] {
                        Keyword.intern( null, "start-line" ), 395,
                        Keyword.intern( null, "start-column" ), 2,
                        Keyword.intern( null, "end-line" ), 409,
                        Keyword.intern( null, "end-column" ), 23
                    } )
                } ) );
        }
    }
}

/// <summary>
/// Function value bound to the var: given an inner function f and a delay, it returns a new
/// RetryDataSyncFn configured with them; the generic Magic.Function interface declares the IObj
/// return type of invokeTyped.
/// </summary>
public class NetworkRetryWrapper:AFunction,Magic.Function<IObj,object,object>
{
    /// <summary>
    /// Keywords are interned once in the static constructor; the ones built with a null namespace
    /// are plain, while the others carry namespaces such as hyperlink, hyperlink.type, design or
    /// the game-flow namespace.
    /// </summary>
    internal static Keyword HyperlinkTypeKey;

    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword TimerKey;

    internal static Keyword RetryDataSyncKey;

    internal static Keyword TimerIdKey;

    internal static Keyword EndColumnKey;

    internal static Keyword FromEffectKey;

    internal static Keyword ColumnKey;

    internal static Keyword SyncResultKey;

    internal static Keyword LineKey;

    internal static Keyword DataSyncHyperlinkKey;

    internal static Keyword DataSyncKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword NetworkErrorSyncEventKey;

    internal static Keyword HyperlinkKey;

    internal static Keyword DelayKey;

    internal static Var NotVar;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    /// <summary>
    /// Runs once before first use of the class, so every invocation reuses the same keyword and var
    /// objects instead of interning them by name.
    /// </summary>
    static NetworkRetryWrapper()
    {
        HyperlinkTypeKey = RT.keyword("hyperlink", "type");
        StartLineKey = RT.keyword(null, "start-line");
        SourceSpanKey = RT.keyword(null, "source-span");
        TimerKey = RT.keyword("hyperlink.type", "timer");
        RetryDataSyncKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "retry-data-sync");
        TimerIdKey = RT.keyword(null, "timer-id");
        EndColumnKey = RT.keyword(null, "end-column");
        FromEffectKey = RT.keyword(null, "from-effect");
        ColumnKey = RT.keyword(null, "column");
        SyncResultKey = RT.keyword(null, "sync-result");
        LineKey = RT.keyword(null, "line");
        DataSyncHyperlinkKey = RT.keyword("hyperlink.type", "data-sync");
        DataSyncKey = RT.keyword(null, "data-sync");
        EndLineKey = RT.keyword(null, "end-line");
        StartColumnKey = RT.keyword(null, "start-column");
        NetworkErrorSyncEventKey = RT.keyword("design", "f-sync-event->network-error");
        HyperlinkKey = RT.keyword(null, "hyperlink");
        DelayKey = RT.keyword(null, "delay");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public NetworkRetryWrapper()
    {
    }
    
    /// <summary>
    /// Each call creates a separate RetryDataSyncFn, so wrapping the same f twice gives two
    /// distinct functions; delayMs is stored exactly as passed, with no conversion or range check.
    /// </summary>
    public override IObj invokeTyped(object f,object delayMs)
    {
        RetryDataSyncFn retryFn = new RetryDataSyncFn();
        retryFn.DelayMs = delayMs;
        retryFn.Inner = f;
        return ((IObj)retryFn).withMeta(((IPersistentMap)RT.mapUniqueKeys(LineKey, 400, ColumnKey, 4, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 400, StartColumnKey, 4, EndLineKey, 409, EndColumnKey, 22))));
    }

    /// <summary>
    /// Untyped entry point for ordinary calls; it delegates to invokeTyped so both paths build the
    /// function the same way.
    /// </summary>
    public override object invoke(object f,object delayMs)
    {
        return invokeTyped(f,delayMs);
    }

    /// <summary>
    /// Returns false for every argument count except 2.
    /// </summary>
    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Two-argument lookup: it reads :db-kv from the context and returns what that value yields when
/// called with the game-flow real-time-game-id key; the second argument is never read.
/// </summary>
public class GetRealTimeGameId:AFunction
{
    internal static Keyword DbKvKey;

    internal static Keyword RealTimeGameIdKey;

    static GetRealTimeGameId()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        RealTimeGameIdKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "real-time-game-id");
    }

    public GetRealTimeGameId()
    {
    }
    
    public override object invoke(object context,object query)
    {
        // If the context has no :db-kv entry, dbKv is null and the invoke on the next line throws
        // NullReferenceException; a value that is not an IFn fails the cast with
        // InvalidCastException.
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(RealTimeGameIdKey)));
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Normalizes its single argument to a map and returns a one-element vector holding its :db-kv
/// entry, so {:db-kv s} gives [s].
/// </summary>
public class DbKvKeyVector:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static DbKvKeyVector()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public DbKvKeyVector()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        // seq? is true for seqs such as lists, while maps and vectors are not seqs, so a map
        // argument skips the conversion below.
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        // A bool result is taken by value and anything else counts as true when non-null, matching
        // Clojure truthiness; a seq of alternating keys and values becomes a hash map, so the list
        // (:db-kv s :x 1) yields {:db-kv s :x 1}, and any other input is used as is.
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        // A missing :db-kv still produces a one-element vector, [nil], not an empty one, since the
        // single object argument is wrapped as one element.
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same shape as GetRealTimeGameId, but the :db-kv value is called with the game-flow
/// new-game-scene-ready key; the second argument is ignored.
/// </summary>
public class GetNewGameSceneReady:AFunction
{
    internal static Keyword DbKvKey;

    internal static Keyword NewGameSceneReadyKey;

    static GetNewGameSceneReady()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        NewGameSceneReadyKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "new-game-scene-ready");
    }

    public GetNewGameSceneReady()
    {
    }
    
    public override object invoke(object context,object query)
    {
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(NewGameSceneReadyKey)));
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same normalization as DbKvKeyVector: a map or a key/value seq in, a one-element vector of its
/// :db-kv entry out.
/// </summary>
public class NewGameSceneReadyInput:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static NewGameSceneReadyInput()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public NewGameSceneReadyInput()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same shape as GetRealTimeGameId, but the :db-kv value is called with the game-flow
/// syncing-game-sn key; the second argument is ignored.
/// </summary>
public class GetSyncingGameSn:AFunction
{
    internal static Keyword DbKvKey;

    internal static Keyword SyncingGameSnKey;

    static GetSyncingGameSn()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SyncingGameSnKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "syncing-game-sn");
    }

    public GetSyncingGameSn()
    {
    }
    
    public override object invoke(object context,object query)
    {
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(SyncingGameSnKey)));
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same normalization as DbKvKeyVector, returning [db-kv] for a map or a key/value seq.
/// </summary>
public class SyncingGameSnInput:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static SyncingGameSnInput()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public SyncingGameSnInput()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Reads :db-kv from the context and calls it with two arguments, the game-flow showed-game key and
/// the plain :sn keyword, returning the result unchanged; the query argument is ignored.
/// </summary>
public class GetShowedGameSn:AFunction
{
    internal static Keyword DbKvKey;

    internal static Keyword ShowedGameKey;

    internal static Keyword SnKey;

    static GetShowedGameSn()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        ShowedGameKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "showed-game");
        SnKey = RT.keyword(null, "sn");
    }

    public GetShowedGameSn()
    {
    }
    
    public override object invoke(object context,object query)
    {
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(ShowedGameKey)),SnKey);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same normalization as DbKvKeyVector, returning [db-kv] for a map or a key/value seq.
/// </summary>
public class ShowedGameSnInput:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static ShowedGameSnInput()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public ShowedGameSnInput()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Calls the context's :db-kv value with two arguments, the game-flow showed-game key and the plain
/// :game-id keyword, and returns the result as is; the query argument is ignored.
/// </summary>
public class GetShowedGameById:AFunction
{
    internal static Keyword GameIdKey;

    internal static Keyword DbKvKey;

    internal static Keyword ShowedGameKey;

    static GetShowedGameById()
    {
        GameIdKey = RT.keyword(null, "game-id");
        DbKvKey = RT.keyword(null, "db-kv");
        ShowedGameKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "showed-game");
    }

    public GetShowedGameById()
    {
    }
    
    public override object invoke(object context,object query)
    {
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(ShowedGameKey)),GameIdKey);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same normalization as DbKvKeyVector, returning [db-kv] for a map or a key/value seq.
/// </summary>
public class ShowedGameIdInput:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static ShowedGameIdInput()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public ShowedGameIdInput()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Calls the context's :db-kv value with two arguments, the game-flow showed-game key and the plain
/// :state keyword, and returns the result as is; the query argument is ignored.
/// </summary>
public class GetShowedGameState:AFunction
{
    internal static Keyword DbKvKey;

    internal static Keyword StateKey;

    internal static Keyword ShowedGameKey;

    static GetShowedGameState()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        StateKey = RT.keyword(null, "state");
        ShowedGameKey = RT.keyword("nornerio.integrated-client.design.game.game-flow", "showed-game");
    }

    public GetShowedGameState()
    {
    }
    
    public override object invoke(object context,object query)
    {
        object dbKv = RT.get(context,DbKvKey);
        return ((IFn)dbKv).invoke(((object)(ShowedGameKey)),StateKey);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 2:
            return true;
        default:
            return false;
        }
    }
}

/// <summary>
/// Same normalization as DbKvKeyVector: a seq input is first turned into a hash map, then its
/// :db-kv entry is returned inside a one-element vector.
/// </summary>
public class ShowedGameStateInput:AFunction
{
    internal static Keyword DbKvKey;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static ShowedGameStateInput()
    {
        DbKvKey = RT.keyword(null, "db-kv");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public ShowedGameStateInput()
    {
    }
    
    public override APersistentVector invokeTyped(object input)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(input);
        object context =  (((isSeq is bool)?(bool)isSeq:(isSeq) != null))?PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((object)(ISeq)input))))):input;
        object dbKv = RT.get(context,DbKvKey);
        return ((APersistentVector)RT.vector(dbKv));
    }

    public override object invoke(object input)
    {
        return invokeTyped(input);
    }

    public override bool HasArity(int arity)
    {
        switch(arity){
        case 1:
            return true;
        default:
            return false;
        }
    }
}
