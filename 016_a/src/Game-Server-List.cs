/*
 * Sets up the Clojure namespace nornerio.data-sync.sync-source.game-server-list at run time.
 * Bootstrapper.Initialize switches to that namespace, loads what it requires and registers it as a
 * loaded lib. It then defines the vars find-server-by-id and sync-sources, and adds five methods
 * to the sync-resp-event->effects multimethod, each keyed by an :op-id/... dispatch value. The
 * AFunction subclasses are function bodies: the pairs wrapped by Fnk read the server list, a
 * user's fields and queue flag through a :db-kv function, and the effect methods turn a sync
 * response event into a {:db-tx [[:db/assoc-in path value]]} map aimed at those same paths, or
 * nil. Several of them accept their map argument either as a map or as a seq of alternating keys
 * and values. Keywords and vars live in static fields set once by each class's static constructor.
 */
using System.Runtime.CompilerServices;

using clojure.lang;

public static class Bootstrapper
{
    /// <summary>
    /// Runs the namespace's top-level steps in a fixed order. integrated_client_expr_9 comes first,
    /// so the namespace is current and nornerio.data-sync.event has been required before later
    /// steps fetch its multimethod. game_server_list_expr_0 must come before
    /// game_server_list_expr_1, because expr_1 copies the root of find-server-by-id into
    /// sync-sources when it runs.
    /// </summary>
    public static void Initialize()
    {
        global::nornerio.integrated_client_expr_9.Eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_0.eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_1.eval();
        // Steps 2 to 6 each add one method under a distinct dispatch value, so their order among
        // themselves does not change the result.
        global::nornerio.data_sync.sync_source.game_server_list_expr_2.eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_3.eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_4.eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_5.eval();
        global::nornerio.data_sync.sync_source.game_server_list_expr_6.eval();
    }
}

/// <summary>
/// Does the refer and require work of the namespace's setup; integrated_client_expr_9 calls it
/// once, right after in-ns.
/// </summary>
public class EventNamespaceLoader : AFunction
{
    /// <summary>
    /// Resolved once in the static constructor; invoke reads the var's current root on every call,
    /// so a later redefinition of refer or require is what gets called.
    /// </summary>
    private static Var ReferVar;
    private static Var RequireVar;

    static EventNamespaceLoader()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public EventNamespaceLoader()
    {
    }

    public override object invoke()
    {
        // Pushes an empty binding frame; the finally block pops it even when refer or require
        // throws, so the thread's binding stack is left as it was found.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Brings nornerio.data-sync.event in under the alias e, and fnk from fun-map, into the
            // current namespace; in-ns has to run first so these land in game-server-list.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.data-sync.event"), Keyword.intern(null, "as"), Symbol.intern(null, "e")), RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(Symbol.intern(null, "fnk"))));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument call is supported; every other arity reports false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

public class RegisterGameServerListLib : AFunction
{
    private static Var CommuteVar;
    private static Var ConjVar;
    private static Var DerefVar;

    static RegisterGameServerListLib()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public RegisterGameServerListLib()
    {
    }

    public override object invoke()
    {
        // deref of the var yields the ref itself, and commute applies conj to the ref's set at
        // commit; conj of a symbol already in the set leaves it unchanged, so a second run adds
        // nothing.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.game-server-list"));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio
{
    /// <summary>
    /// Namespace prologue: makes game-server-list the current namespace, runs EventNamespaceLoader
    /// there, then registers the namespace as loaded.
    /// </summary>
    public static class integrated_client_expr_9
    {
        public static void Eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.game-server-list"));
            ((IFn)new EventNamespaceLoader()).invoke();
            // Compares two fixed symbols that differ, so the branch is always taken.
            if (!Symbol.intern(null, "nornerio.data-sync.sync-source.game-server-list").Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that commute needs; commute outside a
                // transaction throws.
                LockingTransaction.runInTransaction(new RegisterGameServerListLib());
            }
        }
    }
}

/// <summary>
/// Predicate handed to filter: true for a server whose :field/id equals the id held in the instance
/// field.
/// </summary>
public class IdMatcher : AFunction
{
    internal static Keyword IdKeyword;
    private static Var EqualsVar;
    /// <summary>
    /// Set by FindServerById right after construction and before filter calls the matcher; each
    /// lookup makes its own instance, so the value is never shared between lookups.
    /// </summary>
    internal object id;

    static IdMatcher()
    {
        IdKeyword = Keyword.intern("field", "id");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public IdMatcher()
    {
    }

    public override object invoke(object server)
    {
        // Uses clojure.core/= for value equality. A nil id matches a server whose :field/id is nil
        // or absent, since a keyword lookup on a missing key gives nil.
        return ((IFn)EqualsVar.getRawRoot()).invoke(id, IdKeyword.invoke(server));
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

public class FindServerById : AFunction
{
    internal static Keyword IdsKeyword;
    internal static Keyword IdKeyword;
    private static Var EqualsVar;
    private static Var FilterVar;
    private static Var IsSeqVar;
    private static Var FirstVar;
    private static Var SeqVar;

    static FindServerById()
    {
        IdsKeyword = Keyword.intern("field", "ids");
        IdKeyword = Keyword.intern("field", "id");
        EqualsVar = RT.var("clojure.core", "=");
        FilterVar = RT.var("clojure.core", "filter");
        IsSeqVar = RT.var("clojure.core", "seq?");
        FirstVar = RT.var("clojure.core", "first");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public FindServerById()
    {
    }

    /// <summary>
    /// Returns the first server whose :field/id equals the selected id, or nil when servers is
    /// empty or nothing matches. filter is lazy, so the scan stops at the first match.
    /// </summary>
    public override object invoke(object servers, object selector)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(selector);
        // Keyword-args style: a seq such as (:field/id 3) becomes the map {:field/id 3}, while a
        // map passes through as it is.
        object options = RT.booleanCast(isSeq) ? PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(selector))) : selector;
        // An explicit :field/id wins, even when its value is nil. Otherwise the id is the
        // :field/id of the first element of :field/ids: {:field/ids [{:field/id 7} {:field/id 9}]}
        // gives 7, and an empty or missing :field/ids gives nil. The default is computed before
        // the lookup in both cases.
        object id = RT.get(options, IdKeyword, ((IFn)IdKeyword).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)IdsKeyword).invoke(options))));
        IFn first = (IFn)FirstVar.getRawRoot();
        IFn filter = (IFn)FilterVar.getRawRoot();
        // A fresh matcher per call, with its id set before filter ever invokes it.
        IdMatcher matcher = new IdMatcher();
        matcher.id = id;
        return first.invoke(filter.invoke(matcher, servers));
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
/// Body of the :servers entry in sync-sources: reads the stored server list from db-kv at the path
/// GameServerListEffect writes.
/// </summary>
public class GameServerListSource : AFunction
{
    internal static Keyword DbKvKeyword;
    internal static Keyword DataSyncSourceKeyword;
    internal static Keyword GameServerSourceKeyword;
    internal static Keyword ServersKeyword;

    static GameServerListSource()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        DataSyncSourceKeyword = Keyword.intern(null, "data-sync-source");
        GameServerSourceKeyword = Keyword.intern(null, "game-server-source");
        ServersKeyword = Keyword.intern(null, "servers");
    }

    public GameServerListSource()
    {
    }

    /// <summary>
    /// :db-kv in deps must be invocable with the three path keywords; a missing :db-kv makes the
    /// cast to IFn fail.
    /// </summary>
    public override object invoke(object deps, object args)
    {
        object dbKv = RT.get(deps, DbKvKeyword);
        return ((IFn)dbKv).invoke(DataSyncSourceKeyword, GameServerSourceKeyword, ServersKeyword);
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
/// Dependency selector paired with GameServerListSource in Fnk: it picks :db-kv out of the inputs
/// and returns it as the one-element vector [db-kv].
/// </summary>
public class GetDbKvKey : AFunction
{
    internal static Keyword DbKvKeyword;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static GetDbKvKey()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public GetDbKvKey()
    {
    }

    public override APersistentVector invokeTyped(object inputs)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(inputs);
        // Same seq-or-map handling as FindServerById: a seq of key/value pairs becomes a hash map
        // first.
        object map = RT.booleanCast(isSeq) ? PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(inputs))) : inputs;
        object dbKv = RT.get(map, DbKvKeyword);
        return (APersistentVector)RT.vector(dbKv);
    }

    /// <summary>
    /// The untyped entry forwards to invokeTyped, so both entries return the same vector.
    /// </summary>
    public override object invoke(object inputs)
    {
        return invokeTyped(inputs);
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
/// Reads the current user's stored fields as (db-kv :game-field-source username).
/// FieldsByTypesEffect writes them under [:game-field-source from-user], so the read finds them
/// only when this username equals the event's :from-user.
/// </summary>
public class GetGameFieldSource : AFunction
{
    internal static Keyword GameFieldSourceKeyword;
    internal static Keyword DbKvKeyword;
    internal static Keyword FTokenKeyword;
    internal static Keyword UsernameKeyword;

    static GetGameFieldSource()
    {
        GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
        DbKvKeyword = Keyword.intern(null, "db-kv");
        FTokenKeyword = Keyword.intern(null, "f-token");
        UsernameKeyword = Keyword.intern(null, "username");
    }

    public GetGameFieldSource()
    {
    }

    public override object invoke(object deps, object args)
    {
        object dbKv = RT.get(deps, DbKvKeyword);
        object fToken = RT.get(deps, FTokenKeyword);
        // The :f-token value is invoked with :username, so it must be callable with one argument,
        // for example a map; a nil :f-token fails at the cast.
        return ((IFn)dbKv).invoke(GameFieldSourceKeyword, ((IFn)fToken).invoke(UsernameKeyword));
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
/// Returns [db-kv f-token], the dependencies of the game-field-source entry, in the same order
/// GetGameFieldSource reads them.
/// </summary>
public class DbKvAndTokenPath : AFunction
{
    internal static Keyword DbKvKeyword;
    internal static Keyword FTokenKeyword;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static DbKvAndTokenPath()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        FTokenKeyword = Keyword.intern(null, "f-token");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public DbKvAndTokenPath()
    {
    }

    public override APersistentVector invokeTyped(object inputs)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(inputs);
        object map = RT.booleanCast(isSeq) ? PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(inputs))) : inputs;
        object dbKv = RT.get(map, DbKvKeyword);
        object fToken = RT.get(map, FTokenKeyword);
        return (APersistentVector)RT.vector(dbKv, fToken);
    }

    public override object invoke(object inputs)
    {
        return invokeTyped(inputs);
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
/// The user's game fields: the :game-field of the user's game field source.
/// </summary>
public class GetGameField : AFunction
{
    internal static Keyword GameFieldSourceKeyword;
    internal static Keyword GameFieldKeyword;

    static GetGameField()
    {
        GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
        GameFieldKeyword = Keyword.intern(null, "game-field");
    }

    public GetGameField()
    {
    }

    public override object invoke(object deps, object args)
    {
        // Two plain lookups, so a missing :game-field-source or :game-field yields nil rather than
        // an error. For example, deps {:game-field-source {:game-field [f1]}} gives [f1].
        return RT.get(RT.get(deps, GameFieldSourceKeyword), GameFieldKeyword);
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
/// Returns the game field source, the one dependency GetGameField reads.
/// </summary>
public class GameFieldSourcePath : AFunction
{
    internal static Keyword GameFieldSourceKeyword;

    static GameFieldSourcePath()
    {
        GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
    }

    public GameFieldSourcePath()
    {
    }

    public override object invoke(object inputs)
    {
        // Unlike the other selectors, inputs is read as a map directly; it does not convert a seq
        // of key/value pairs first.
        return RT.vector(RT.get(inputs, GameFieldSourceKeyword));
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
/// Body of the in-multi-queue entry: reads (db-kv :multi-queue-status username :in-queue), the flag
/// that the start, cancel and queue-status effects store under [:multi-queue-status from-user].
/// </summary>
public class SetMultiQueueStatus : AFunction
{
    internal static Keyword DbKvKeyword;
    internal static Keyword InQueueKeyword;
    internal static Keyword FTokenKeyword;
    internal static Keyword UsernameKeyword;
    internal static Keyword MultiQueueStatusKeyword;

    static SetMultiQueueStatus()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        InQueueKeyword = Keyword.intern(null, "in-queue");
        FTokenKeyword = Keyword.intern(null, "f-token");
        UsernameKeyword = Keyword.intern(null, "username");
        MultiQueueStatusKeyword = Keyword.intern(null, "multi-queue-status");
    }

    public SetMultiQueueStatus()
    {
    }

    public override object invoke(object deps, object args)
    {
        object dbKv = RT.get(deps, DbKvKeyword);
        object fToken = RT.get(deps, FTokenKeyword);
        // The username comes from calling :f-token with :username. It has to match the :from-user
        // those effects wrote under, or the read misses.
        return ((IFn)dbKv).invoke(MultiQueueStatusKeyword, ((IFn)fToken).invoke(UsernameKeyword), InQueueKeyword);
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
/// Returns [db-kv f-token], the two dependencies SetMultiQueueStatus reads, in that order.
/// </summary>
public class DbKvAndTokenKeys : AFunction
{
    internal static Keyword DbKvKeyword;
    internal static Keyword FTokenKeyword;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static DbKvAndTokenKeys()
    {
        DbKvKeyword = Keyword.intern(null, "db-kv");
        FTokenKeyword = Keyword.intern(null, "f-token");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public DbKvAndTokenKeys()
    {
    }

    public override APersistentVector invokeTyped(object inputs)
    {
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(inputs);
        // A seq of key/value pairs is turned into a hash map before the two lookups.
        object map = RT.booleanCast(isSeq) ? PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(inputs))) : inputs;
        object dbKv = RT.get(map, DbKvKeyword);
        object fToken = RT.get(map, FTokenKeyword);
        return (APersistentVector)RT.vector(dbKv, fToken);
    }

    public override object invoke(object inputs)
    {
        return invokeTyped(inputs);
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

public class GameServerListEffect : AFunction
{
    internal static Keyword SyncDataKeyword;
    internal static Keyword DataSyncSourceKeyword;
    internal static Keyword AssocInKeyword;
    internal static Keyword SyncResultKeyword;
    internal static Keyword GameServerSourceKeyword;
    internal static Keyword ServersKeyword;
    internal static Keyword DbTxKeyword;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static GameServerListEffect()
    {
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        DataSyncSourceKeyword = Keyword.intern(null, "data-sync-source");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        GameServerSourceKeyword = Keyword.intern(null, "game-server-source");
        ServersKeyword = Keyword.intern(null, "servers");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public GameServerListEffect()
    {
    }

    /// <summary>
    /// A successful answer is the game server list, kept where the game server source reads its
    /// servers.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        // Accepts the event as a map or as a seq of key/value pairs.
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        // Any falsy :sync-result (false, nil or absent) means nothing is written, and the method
        // returns nil.
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
        {
            return null;
        }
        // For example, {:sync-result true :sync-data [s1 s2]} yields {:db-tx [[:db/assoc-in
        // [:data-sync-source :game-server-source :servers] [s1 s2]]]}. That is the same path
        // GameServerListSource reads back through db-kv.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(DataSyncSourceKeyword, GameServerSourceKeyword, ServersKeyword), RT.get(ev, SyncDataKeyword))));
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

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// Adds GameServerListEffect as the :op-id/game-server-list method; the var's root must already
    /// hold a MultiFn, or the cast throws.
    /// </summary>
    public static class game_server_list_expr_2
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "game-server-list"), new GameServerListEffect());
        }
    }
}

public class FieldsByTypesEffect : AFunction
{
    internal static Keyword GameFieldSourceKeyword;
    internal static Keyword SyncDataKeyword;
    internal static Keyword FromUserKeyword;
    internal static Keyword UserFieldsKeyword;
    internal static Keyword AssocInKeyword;
    internal static Keyword SyncResultKeyword;
    internal static Keyword DbTxKeyword;
    private static Var IsSeqVar;
    private static Var GetInVar;
    private static Var SeqVar;

    static FieldsByTypesEffect()
    {
        GameFieldSourceKeyword = Keyword.intern(null, "game-field-source");
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        FromUserKeyword = Keyword.intern(null, "from-user");
        UserFieldsKeyword = Keyword.intern(null, "user-fields");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        IsSeqVar = RT.var("clojure.core", "seq?");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public FieldsByTypesEffect()
    {
    }

    /// <summary>
    /// A successful answer holds the user's fields, kept per user in the game field source.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        object syncData = RT.get(ev, SyncDataKeyword);
        // :from-user keys the stored fields, so two users' results land at separate paths.
        object fromUser = RT.get(ev, FromUserKeyword);
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
        {
            return null;
        }
        // For example, {:sync-result true :from-user "u1" :sync-data {:user-fields [x]}} yields
        // {:db-tx [[:db/assoc-in [:game-field-source "u1"] [x]]]}. get-in with the one-key path
        // acts as a plain lookup, so a missing :user-fields stores nil.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(GameFieldSourceKeyword, fromUser), ((IFn)GetInVar.getRawRoot()).invoke(syncData, RT.vector(UserFieldsKeyword)))));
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

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// Adds FieldsByTypesEffect as the :op-id/fields-by-types method.
    /// </summary>
    public static class game_server_list_expr_3
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "fields-by-types"), new FieldsByTypesEffect());
        }
    }
}

public class StartMultiQueueEffect : AFunction
{
    internal static Keyword InGamesKeyword;
    internal static Keyword InQueueKeyword;
    internal static Keyword GameStatusKeyword;
    internal static Keyword FNowKeyword;
    internal static Keyword SyncDataKeyword;
    internal static Keyword FromUserKeyword;
    internal static Keyword TimeKeyword;
    internal static Keyword MultiQueueStatusKeyword;
    internal static Keyword FromEffectKeyword;
    internal static Keyword AssocInKeyword;
    internal static Keyword SyncResultKeyword;
    internal static Keyword ReasonKeyword;
    internal static Keyword UserInGameNowKeyword;
    internal static Keyword DbTxKeyword;
    private static Var EqualsVar;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static StartMultiQueueEffect()
    {
        InGamesKeyword = Keyword.intern(null, "in-games");
        InQueueKeyword = Keyword.intern(null, "in-queue");
        GameStatusKeyword = Keyword.intern(null, "game-status");
        FNowKeyword = Keyword.intern(null, "f-now");
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        FromUserKeyword = Keyword.intern(null, "from-user");
        TimeKeyword = Keyword.intern(null, "time");
        MultiQueueStatusKeyword = Keyword.intern(null, "multi-queue-status");
        FromEffectKeyword = Keyword.intern(null, "from-effect");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        ReasonKeyword = Keyword.intern(null, "reason");
        UserInGameNowKeyword = Keyword.intern(null, "user-in-game-now");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public StartMultiQueueEffect()
    {
    }

    /// <summary>
    /// A user taken into the queues is in queue from now on. A refusal because the user is in a
    /// game now keeps the games the answer names as the user's games instead.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        object syncData = RT.get(ev, SyncDataKeyword);
        object fromUser = RT.get(ev, FromUserKeyword);
        // :f-now must be a zero-argument function. It is called once in whichever branch writes,
        // so the stored :time is the moment the effect is built.
        object fNow = RT.get(sys, FNowKeyword);
        if (RT.booleanCast(RT.get(ev, SyncResultKeyword)))
        {
            // On success the user is marked as queued: {:sync-result true :from-user "u1"} gives
            // [[:db/assoc-in [:multi-queue-status "u1"] {:in-queue true :time t}]].
            return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(MultiQueueStatusKeyword, fromUser), RT.mapUniqueKeys(InQueueKeyword, true, TimeKeyword, ((IFn)fNow).invoke()))));
        }
        // On failure, only the reason :user-in-game-now leads to a write; any other :reason, or
        // none, falls through to nil.
        if (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(UserInGameNowKeyword, RT.get(syncData, ReasonKeyword))))
        {
            // Records the :in-games the answer lists under [:game-status from-user]; this branch
            // writes nothing under :multi-queue-status.
            return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(GameStatusKeyword, fromUser), RT.mapUniqueKeys(InGamesKeyword, RT.get(syncData, InGamesKeyword), TimeKeyword, ((IFn)fNow).invoke()))));
        }
        return null;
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

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// Adds StartMultiQueueEffect as the :op-id/start-multi-queue method.
    /// </summary>
    public static class game_server_list_expr_4
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "start-multi-queue"), new StartMultiQueueEffect());
        }
    }
}

public class CancelMultiQueueEffect : AFunction
{
    internal static Keyword InQueueKeyword;
    internal static Keyword FNowKeyword;
    internal static Keyword FromUserKeyword;
    internal static Keyword TimeKeyword;
    internal static Keyword MultiQueueStatusKeyword;
    internal static Keyword AssocInKeyword;
    internal static Keyword SyncResultKeyword;
    internal static Keyword DbTxKeyword;
    private static Var IsSeqVar;
    private static Var SeqVar;

    static CancelMultiQueueEffect()
    {
        InQueueKeyword = Keyword.intern(null, "in-queue");
        FNowKeyword = Keyword.intern(null, "f-now");
        FromUserKeyword = Keyword.intern(null, "from-user");
        TimeKeyword = Keyword.intern(null, "time");
        MultiQueueStatusKeyword = Keyword.intern(null, "multi-queue-status");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CancelMultiQueueEffect()
    {
    }

    /// <summary>
    /// A cancelled queue leaves the user out of queue from now on.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
        {
            return null;
        }
        // Takes the user straight from the event: {:sync-result true :from-user "u1"} gives
        // [[:db/assoc-in [:multi-queue-status "u1"] {:in-queue false :time t}]]. :f-now is looked
        // up and called only on this success path.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(MultiQueueStatusKeyword, RT.get(ev, FromUserKeyword)), RT.mapUniqueKeys(InQueueKeyword, false, TimeKeyword, ((IFn)RT.get(sys, FNowKeyword)).invoke()))));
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

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// Adds CancelMultiQueueEffect as the :op-id/cancel-multi-queue method.
    /// </summary>
    public static class game_server_list_expr_5
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "cancel-multi-queue"), new CancelMultiQueueEffect());
        }
    }
}

public class QueueStatusEffect : AFunction
{
    internal static Keyword InQueueKeyword;
    internal static Keyword FNowKeyword;
    internal static Keyword SyncDataKeyword;
    internal static Keyword FromUserKeyword;
    internal static Keyword TimeKeyword;
    internal static Keyword MultiQueueStatusKeyword;
    internal static Keyword AssocInKeyword;
    internal static Keyword SyncResultKeyword;
    internal static Keyword DbTxKeyword;
    private static Var IsSeqVar;
    private static Var GetInVar;
    private static Var SeqVar;

    static QueueStatusEffect()
    {
        InQueueKeyword = Keyword.intern(null, "in-queue");
        FNowKeyword = Keyword.intern(null, "f-now");
        SyncDataKeyword = Keyword.intern(null, "sync-data");
        FromUserKeyword = Keyword.intern(null, "from-user");
        TimeKeyword = Keyword.intern(null, "time");
        MultiQueueStatusKeyword = Keyword.intern(null, "multi-queue-status");
        AssocInKeyword = Keyword.intern("db", "assoc-in");
        SyncResultKeyword = Keyword.intern(null, "sync-result");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        IsSeqVar = RT.var("clojure.core", "seq?");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public QueueStatusEffect()
    {
    }

    /// <summary>
    /// The queue status the server answers (its :in-queue) is kept as the user's, with its time.
    /// </summary>
    public override object invoke(object system, object evt)
    {
        object sys = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(system)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(system)) : system;
        object ev = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(evt)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(evt)) : evt;
        object syncData = RT.get(ev, SyncDataKeyword);
        object fromUser = RT.get(ev, FromUserKeyword);
        if (!RT.booleanCast(RT.get(ev, SyncResultKeyword)))
        {
            return null;
        }
        // get-in with the one-key path [:in-queue] behaves as a plain lookup on sync-data.
        object inQueue = ((IFn)GetInVar.getRawRoot()).invoke(syncData, RT.vector(InQueueKeyword));
        // booleanCast turns the answer into a bool: a nil, false or missing :in-queue stores
        // false, and any other value stores true, so {:in-queue 1} stores true.
        return RT.mapUniqueKeys(DbTxKeyword, RT.vector(RT.vector(AssocInKeyword, RT.vector(MultiQueueStatusKeyword, fromUser), RT.mapUniqueKeys(InQueueKeyword, RT.booleanCast(inQueue), TimeKeyword, ((IFn)RT.get(sys, FNowKeyword)).invoke()))));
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

namespace nornerio.data_sync.sync_source
{
    /// <summary>
    /// Adds QueueStatusEffect as the :op-id/queue-status method.
    /// </summary>
    public static class game_server_list_expr_6
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "queue-status"), new QueueStatusEffect());
        }
    }
}

namespace nornerio.data_sync.sync_source
{
    public static class game_server_list_expr_0
    {
        public static void eval()
        {
            // RT.var interns the var, creating the namespace and the var if needed, so this works
            // before any other definition.
            Var v = RT.var("nornerio.data-sync.sync-source.game-server-list", "find-server-by-id");
            // The root has to be bound before game_server_list_expr_1 runs, because that step
            // reads it.
            v.bindRoot(new FindServerById());
            // The :arglists entry describes a destructured map argument keyed by :field/keys [id
            // ids]. Metadata does not affect the call, which still does its own lookup in
            // FindServerById.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "servers"), RT.mapUniqueKeys(Keyword.intern("field", "keys"), RT.vector(Symbol.intern(null, "id"), Symbol.intern(null, "ids"))))}), Keyword.intern(null, "doc"), "The server of the effect's field: its :field/id, else the first of its :field/ids"));
        }
    }

    /// <summary>
    /// (def sync-sources ..): the game server list, asked of the server the effect names; the
    /// fields and multi-queue ops, asked of the listed server of the effect's field. :game-field-source and
    /// :in-multi-queue read the user's fields and queue state back from the db, :game-field the fields in the former.
    /// </summary>
    public static class game_server_list_expr_1
    {
        /// <summary>
        /// Builds one computed entry. fun-wrapper wraps body, trace-wrapper wraps that result with
        /// nil as its second argument, and cache-wrapper combines it with deps, the selector whose
        /// vector names the body's dependencies.
        /// </summary>
        static object Fnk(IFn body, IFn deps)
        {
            return ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(body), null), deps);
        }

        public static void eval()
        {
            // The two keys the op descriptions below use: :pullable/op-name for the op's name and
            // :pullable/with for the field keys listed with it.
            Keyword opName = Keyword.intern("pullable", "op-name"), with = Keyword.intern("pullable", "with");
            // The list source offers a single op, :op-id/game-server-list, and lists no
            // :pullable/with keys.
            object list = RT.mapUniqueKeys(
                Keyword.intern(null, "support-op"), RT.mapUniqueKeys(Keyword.intern("op-id", "game-server-list"), RT.mapUniqueKeys(opName, Keyword.intern(null, "game-server-list"))));
            // :fields-by-types lists :field/types, start and cancel list :field/ids, and
            // :queue-status lists none. Each :op-id key matches the dispatch value of an effect
            // added in expr_3 to expr_6.
            object fieldOps = RT.mapUniqueKeys(new object[]{
                Keyword.intern("op-id", "fields-by-types"), RT.mapUniqueKeys(opName, Keyword.intern(null, "fields-by-types"), with, RT.vector(Keyword.intern("field", "types"))),
                Keyword.intern("op-id", "start-multi-queue"), RT.mapUniqueKeys(opName, Keyword.intern(null, "start-multi-queue"), with, RT.vector(Keyword.intern("field", "ids"))),
                Keyword.intern("op-id", "cancel-multi-queue"), RT.mapUniqueKeys(opName, Keyword.intern(null, "cancel-multi-queue"), with, RT.vector(Keyword.intern("field", "ids"))),
                Keyword.intern("op-id", "queue-status"), RT.mapUniqueKeys(opName, Keyword.intern(null, "queue-status"))});
            // :servers is computed from db-kv. :get-server is the current root of
            // find-server-by-id, copied now, so rebinding that var later does not change this map.
            object fields = RT.mapUniqueKeys(
                Keyword.intern(null, "support-op"), fieldOps,
                Keyword.intern(null, "servers"), Fnk(new GameServerListSource(), new GetDbKvKey()),
                Keyword.intern(null, "get-server"), RT.var("nornerio.data-sync.sync-source.game-server-list", "find-server-by-id").getRawRoot(),
                Keyword.intern(null, "system-map"), RT.mapUniqueKeys(
                    Keyword.intern(null, "game-field-source"), Fnk(new GetGameFieldSource(), new DbKvAndTokenPath()),
                    Keyword.intern(null, "game-field"), Fnk(new GetGameField(), new GameFieldSourcePath()),
                    Keyword.intern(null, "in-multi-queue"), Fnk(new SetMultiQueueStatus(), new DbKvAndTokenKeys())));
            Var v = RT.var("nornerio.data-sync.sync-source.game-server-list", "sync-sources");
            // Two sources, in order: the server list first, then the per-field ops.
            v.bindRoot(RT.vector(list, fields));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "The sync sources of the game server list, the user's fields and the multi-queue"));
        }
    }
}
