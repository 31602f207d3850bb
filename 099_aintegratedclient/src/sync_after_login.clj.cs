/*
 * Sets up a Clojure namespace at startup, then publishes a login-success handler and a system map
 * that routes the login-success event to it. Initialize switches into the namespace, refers
 * clojure.core, and records the namespace in *loaded-libs* inside a transaction. It then binds the
 * on-login-success var and, after that, the system-map var, which reads the handler from that var.
 * The handler turns the old and new usernames into a :data-sync vector of operation maps.
 */
using System;

public static class Startup
{
    /// <summary>
    /// The order matters: BindSystemMap reads the on-login-success var's root, so running it before
    /// BindOnLoginSuccess would store the var's unbound placeholder in the event map instead of the
    /// handler.
    /// </summary>
    public static void Initialize()
    {
        nornerio.integrated_client.design_expr_10.RegisterNamespace();
        nornerio.integrated_client.design.game.sync_after_login_expr_0.BindOnLoginSuccess();
        nornerio.integrated_client.design.game.sync_after_login_expr_1.BindSystemMap();
    }
}

/// <summary>
/// Zero-argument function that runs (refer 'clojure.core), so the new namespace can use core
/// functions without qualifying them.
/// </summary>
public class ReferCoreFn : clojure.lang.AFunction
{

    internal static clojure.lang.Var ReferVar;

    static ReferCoreFn()
    {
        // The refer var is resolved once, when the type is initialized, and its current root
        // function is fetched on each invoke.
        ReferVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "refer")));
    }

    public ReferCoreFn()
    {
    }

    public override Object invoke()
    {
        // Pushes an empty binding frame so that refer runs inside its own frame, which the finally
        // block then pops.
        clojure.lang.Var.pushThreadBindings(((clojure.lang.Associative)(clojure.lang.PersistentArrayMap.EMPTY)));

        try
        {
            ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "clojure.core"))));
            return null;
        }
        finally
        {
            // Popping in finally keeps the thread's binding stack balanced even when refer throws.
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int v)
    {
        switch (v)
        {
            case 0:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }
}

/// <summary>
/// Zero-argument function that adds the namespace symbol, carrying its doc metadata, to the
/// *loaded-libs* set.
/// </summary>
public class RegisterLibFn : clojure.lang.AFunction
{

    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;

    static RegisterLibFn()
    {
        CommuteVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "commute")));
        ConjVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "conj")));
        DerefVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "deref")));
    }

    public RegisterLibFn()
    {
    }

    public override Object invoke()
    {
        // Dereferences the *loaded-libs* ref and commutes conj onto it with the symbol. commute
        // needs a running transaction, which is why the caller wraps this in runInTransaction.
        // Symbol equality ignores metadata, so conj-ing a symbol that is already in the set leaves
        // the set's size unchanged.
        return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "*loaded-libs*")))),ConjVar.getRawRoot(),
            ((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-login")))).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"登陆后，连接游戏SSE，刷新排队状态和牌局状态"}))))))));
    }

    public override bool HasArity(int v)
    {
        switch (v)
        {
            case 0:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }
}

namespace nornerio.integrated_client
{

    /// <summary>
    /// Holder for the namespace setup step that Startup.Initialize runs first.
    /// </summary>
    public static class design_expr_10
    {

        /// <summary>
        /// Calls in-ns with the namespace symbol. It then finds that namespace and replaces its
        /// metadata with the doc map, refers clojure.core through ReferCoreFn, and finally
        /// registers the library.
        /// </summary>
        public static void RegisterNamespace()
        {
            ((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot())).invoke(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-login")))).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"登陆后，连接游戏SSE，刷新排队状态和牌局状态"}))))))));
            ((clojure.lang.AReference)(((clojure.lang.Namespace)(clojure.lang.Namespace.find(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-login")))).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"登陆后，连接游戏SSE，刷新排队状态和牌局状态"})))))))))))).resetMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"登陆后，连接游戏SSE，刷新排队状态和牌局状态"}))))));
            ((clojure.lang.IFn)(new ReferCoreFn())).invoke();

            // The namespace symbol's name differs from clojure.core, so this comparison is not
            // equal and the registration below runs.
            if ((!(object.Equals(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-login")))).withMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"登陆后，连接游戏SSE，刷新排队状态和牌局状态"}))))))), ((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "clojure.core")))))))
            {
                // The registration goes through runInTransaction because the commute inside
                // RegisterLibFn throws outside a transaction.
                clojure.lang.LockingTransaction.runInTransaction(((clojure.lang.IFn)(new RegisterLibFn())));
            }
        }
    }
}

/// <summary>
/// The login-success handler. It takes a context and an argument map and returns a map whose
/// :data-sync entry lists the sync operations to run.
/// </summary>
public class OnLoginSuccessFn : clojure.lang.AFunction
{

    /// <summary>
    /// The op-id-qualified keywords name the operations. The plain OpIdKey is the map key that they
    /// are stored under.
    /// </summary>
    internal static clojure.lang.Keyword RegisterGameEventsKey;
    internal static clojure.lang.Keyword InGamesKey;
    internal static clojure.lang.Keyword OldUsernameKey;
    internal static clojure.lang.Keyword UsernameKey;
    internal static clojure.lang.Keyword UserNameKey;
    internal static clojure.lang.Keyword DataSyncKey;
    internal static clojure.lang.Keyword QueueStatusKey;
    internal static clojure.lang.Keyword OpIdKey;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var ConjFnVar;
    internal static clojure.lang.Var SeqFnVar;
    internal static clojure.lang.Var NotEqualVar;

    static OnLoginSuccessFn()
    {
        RegisterGameEventsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("op-id", "register-game-events")));
        InGamesKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("op-id", "in-games")));
        OldUsernameKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "old-username")));
        UsernameKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "username")));
        // The register-game-events operation carries the username under this qualified key.
        UserNameKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("user", "name")));
        DataSyncKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "data-sync")));
        QueueStatusKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("op-id", "queue-status")));
        OpIdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "op-id")));
        SeqPredicateVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq?")));
        ConjFnVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "conj")));
        SeqFnVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "seq")));
        NotEqualVar = ((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "not=")));
    }

    public OnLoginSuccessFn()
    {
    }

    /// <summary>
    /// The context argument is not read. Only :old-username and :username are taken from args.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object context, object args)
    {
        Object loginArgs = args;

        // Checks whether args is a seq, for example a list of alternating keys and values.
        Object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(loginArgs);
        // Applies Clojure truthiness: only false and null count as false, and any other non-bool
        // value counts as true.
        if (isSeq is bool ? (bool)isSeq : isSeq != null)
        {
            // Builds a hash map from the seq's alternating keys and values, so (:username "a")
            // becomes {:username "a"} before the lookups below.
            loginArgs = ((clojure.lang.APersistentMap)(clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqFnVar.getRawRoot())).invoke(((clojure.lang.ISeq)(loginArgs))))))));
        }

        // A missing key gives null, because RT.get returns null on a lookup miss.
        Object old_username = ((clojure.lang.RT.get(loginArgs,OldUsernameKey)));
        Object username = ((clojure.lang.RT.get(loginArgs,UsernameKey)));
        // Queue-status and in-games refreshes are requested on every call, whatever the usernames
        // are.
        clojure.lang.APersistentVector refreshOps = ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new Object[]{((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{OpIdKey,QueueStatusKey}))),((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{OpIdKey,InGamesKey})))})));
        // not= treats two nulls as equal. So when both keys are absent, no register-game-events
        // operation is added.
        Object changed = ((clojure.lang.IFn)(NotEqualVar.getRawRoot())).invoke(old_username,username);
        // Example: old-username null with username "a" gives three ops, queue-status, in-games,
        // then register-game-events with user/name "a". With "a" and "a", only the first two are
        // returned.
        return ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{DataSyncKey,
            (changed is bool ? (bool)changed : changed != null)
                ? ((clojure.lang.IFn)(ConjFnVar.getRawRoot())).invoke(refreshOps,((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{OpIdKey,RegisterGameEventsKey,UserNameKey,username}))))
                : refreshOps})));
    }

    /// <summary>
    /// The untyped two-argument entry point forwards to invokeTyped.
    /// </summary>
    public override Object invoke(object context, object args)
    {
        return invokeTyped(((object)(context)),((object)(args)));
    }

    /// <summary>
    /// Only the two-argument call is supported; zero, one, or three or more arguments report false.
    /// </summary>
    public override bool HasArity(int v)
    {
        switch (v)
        {
            case 0:
                {
                    return false;
                }
            case 1:
                {
                    return false;
                }
            case 2:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }
}

namespace nornerio.integrated_client.design.game
{

    public static class sync_after_login_expr_0
    {

        /// <summary>
        /// Binds a new OnLoginSuccessFn as the var's root, then sets the var's metadata. That
        /// metadata holds arglists [_ {:keys [old-username username]}], a doc string and source
        /// location entries.
        /// </summary>
        public static void BindOnLoginSuccess()
        {
            ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.sync-after-login", "on-login-success"))).bindRoot(new OnLoginSuccessFn());
            ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.sync-after-login", "on-login-success"))).setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "arglists"))),((clojure.lang.PersistentList)(clojure.lang.PersistentList.create(new Object[]{((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new Object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "_"))),((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "keys"))),((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new Object[]{((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "old-username"))),((clojure.lang.Symbol)(clojure.lang.Symbol.intern(null, "username")))})))})))})))}))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))),"对应C#域的LoginSuccessTopic事件，不仅是首次登陆，还包括每次回到大厅的时机。",
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))),((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))),((object)(((System.Int64)4UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))),((object)(((System.Int64)2UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))),((object)(((System.Int64)11UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))),((object)(((System.Int64)48UL)))}))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))),((object)(((System.Int64)2UL))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))),((object)(((System.Int64)4UL))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_after_login.clj"}))))));
        }
    }

    public static class sync_after_login_expr_1
    {

        /// <summary>
        /// Binds system-map to {:event-fns {:event-id/login-success handler}}. The handler is the
        /// value read from on-login-success at this moment, so rebinding that var later does not
        /// change this map. The var's metadata is then set to source location entries.
        /// </summary>
        public static void BindSystemMap()
        {
            ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.sync-after-login", "system-map"))).bindRoot(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "event-fns"))),((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern("event-id", "login-success"))),clojure.lang.RT.var("nornerio.integrated-client.design.game.sync-after-login", "on-login-success").getRawRoot()})))}))));
            ((clojure.lang.Var)(clojure.lang.RT.var("nornerio.integrated-client.design.game.sync-after-login", "system-map"))).setMeta(((clojure.lang.IPersistentMap)(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))),((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new Object[]{((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))),((object)(((System.Int64)13UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))),((object)(((System.Int64)2UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))),((object)(((System.Int64)14UL))),((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))),((object)(((System.Int64)59UL)))}))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))),((object)(((System.Int64)2UL))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))),((object)(((System.Int64)13UL))),
                ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_after_login.clj"}))))));
        }
    }
}
