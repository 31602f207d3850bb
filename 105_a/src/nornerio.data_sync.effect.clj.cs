/*
 * Sets up the nornerio.data-sync.effect namespace and binds its nine vars to function objects that
 * carry out :data-sync and :stop-data-sync effects. For :data-sync, sync-effects->sync-events
 * derefs the system once and calls sync-effect->sync-event for each effect. That call finds the
 * effect's sync source and op, threads a request through the request helpers, hands it to
 * execute-sync-req with a callback that dispatches response events, and returns a :db/assoc-in
 * transaction keeping the connection. stop-sync-effects rebuilds each request's template, disposes
 * the kept connection, dispatches a stop event and writes nil at that db path.
 * DataSyncStartup.Initialize has to run before any of these vars is called.
 */
#pragma warning disable 1591

/// <summary>
/// Evaluates the namespace's top-level forms in source order. Every function here reaches its
/// collaborators through vars and reads their roots at call time, so a var whose eval has not run
/// yet has no root value and calling it throws. Running Initialize again rebinds the same vars to
/// fresh objects.
/// </summary>
public static class DataSyncStartup {
    public static void Initialize() {
        // Must stay first. The evals after it only intern a var, bind its root and set its
        // metadata, and none of them calls another var while doing so, so their order among
        // themselves matters less than this one.
        global::nornerio.data_sync_expr_0.eval();
        global::nornerio.data_sync.effect_expr_3.eval();
        global::nornerio.data_sync.effect_expr_4.eval();
        global::nornerio.data_sync.effect_expr_5.eval();
        global::nornerio.data_sync.effect_expr_6.eval();
        global::nornerio.data_sync.effect_expr_7.eval();
        global::nornerio.data_sync.effect_expr_8.eval();
        global::nornerio.data_sync.effect_expr_9.eval();
        global::nornerio.data_sync.effect_expr_10.eval();
        global::nornerio.data_sync.effect_expr_11.eval();
    }
}

namespace nornerio {
    /// <summary>
    /// Moves into the nornerio.data-sync.effect namespace and loads its requirements before any of
    /// the later definitions are evaluated.
    /// </summary>
    public static class data_sync_expr_0 {
        public static void eval() {
            // in-ns makes nornerio.data-sync.effect the current namespace, creating it if it does
            // not exist yet, so the refer and require that follow act on it.
            global::clojure.lang.RT.@var("clojure.core", "in-ns").invoke((object)global::clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.effect"));
            ((global::clojure.lang.IFn)(object)new global::NamespaceLoader()).invoke();
            // The two constant symbols differ, so the registration below runs whenever this eval
            // runs; it would be skipped only if the namespace being set up were clojure.core
            // itself.
            if (!object.Equals((object)global::clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.effect"), (object)global::clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
                // LoadedLibsRegistrar uses commute, which throws when no transaction is running,
                // so it is run as the body of a transaction here rather than invoked directly.
                global::clojure.lang.LockingTransaction.runInTransaction((global::clojure.lang.IFn)new global::LoadedLibsRegistrar());
            }
        }
    }
}

/// <summary>
/// A zero-argument function that refers clojure.core into the current namespace and then requires
/// the four libraries this namespace uses, under the aliases p, r, edn and syncer.
/// </summary>
public class NamespaceLoader : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Var ReferVar;

    internal static global::clojure.lang.Var RequireVar;

    /// <summary>
    /// Resolves clojure.core/refer and require once, when the class is first used; invoke reads
    /// their root values at each call, so a later rebinding of either var is still seen.
    /// </summary>
    static NamespaceLoader() {
        global::NamespaceLoader.ReferVar = global::clojure.lang.RT.@var("clojure.core", "refer");
        global::NamespaceLoader.RequireVar = global::clojure.lang.RT.@var("clojure.core", "require");
    }

    public NamespaceLoader() {
    }

    public override object invoke() {
        // Pushes an empty binding frame; the popThreadBindings in the finally block removes
        // exactly this frame, whether require returns normally or throws.
        global::clojure.lang.Var.pushThreadBindings((global::clojure.lang.Associative)(object)global::clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((global::clojure.lang.IFn)(object)global::NamespaceLoader.ReferVar.getRawRoot()).invoke((object)global::clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Requires all four libspecs in a single call, in the order listed, and returns
            // require's result to the caller, which ignores it.
            return ((global::clojure.lang.IFn)(object)global::NamespaceLoader.RequireVar.getRawRoot()).invoke((object)(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.effect.protocol"), global::clojure.lang.Keyword.intern((string)null, "as"), global::clojure.lang.Symbol.intern((string)null, "p")}), (object)(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.effect.request"), global::clojure.lang.Keyword.intern((string)null, "as"), global::clojure.lang.Symbol.intern((string)null, "r")}), (object)(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "clojure.edn"), global::clojure.lang.Keyword.intern((string)null, "as"), global::clojure.lang.Symbol.intern((string)null, "edn")}), (object)(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "nornerio.sync-game"), global::clojure.lang.Keyword.intern((string)null, "as"), global::clojure.lang.Symbol.intern((string)null, "syncer")}));
        } finally {
            global::clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument call is supported; every other count gives false.
    /// </summary>
    public override bool HasArity(int v) {
        if (v != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// A zero-argument transaction body that adds this namespace's symbol to clojure.core's
/// *loaded-libs* set, so a later require of nornerio.data-sync.effect finds it already loaded.
/// </summary>
public class LoadedLibsRegistrar : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Var DerefVar;

    internal static global::clojure.lang.Var CommuteVar;

    internal static global::clojure.lang.Var ConjVar;

    static LoadedLibsRegistrar() {
        global::LoadedLibsRegistrar.DerefVar = global::clojure.lang.RT.@var("clojure.core", "deref");
        global::LoadedLibsRegistrar.CommuteVar = global::clojure.lang.RT.@var("clojure.core", "commute");
        global::LoadedLibsRegistrar.ConjVar = global::clojure.lang.RT.@var("clojure.core", "conj");
    }

    public LoadedLibsRegistrar() {
    }

    public override object invoke() {
        // Dereferences the *loaded-libs* var to get the ref it holds, then commutes conj onto that
        // ref with the namespace symbol. commute lets registrations in concurrent transactions
        // proceed without retrying, and conj on a set ignores a symbol already present, so a
        // second run adds nothing.
        return ((global::clojure.lang.IFn)(object)global::LoadedLibsRegistrar.CommuteVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)global::LoadedLibsRegistrar.DerefVar.getRawRoot()).invoke((object)global::clojure.lang.RT.@var("clojure.core", "*loaded-libs*")), (object)global::LoadedLibsRegistrar.ConjVar.getRawRoot(), (object)global::clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.effect"));
    }

    public override bool HasArity(int v) {
        if (v != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs the find-server var; takes a sync source and an effect and resolves by Clojure truthiness,
/// so nil and false count as missing at every step.
/// </summary>
public class ServerLookup : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword GetServerKey;

    internal static global::clojure.lang.Keyword ServerKey;

    internal static global::clojure.lang.Keyword ServersKey;

    static ServerLookup() {
        global::ServerLookup.GetServerKey = global::clojure.lang.Keyword.intern((string)null, "get-server");
        global::ServerLookup.ServerKey = global::clojure.lang.Keyword.intern((string)null, "server");
        global::ServerLookup.ServersKey = global::clojure.lang.Keyword.intern((string)null, "servers");
    }

    public ServerLookup() {
    }

    public override object invoke(object source, object effect) {
        // A truthy :server on the source ends the lookup and the effect is never consulted.
        // Example: source {:server s1 :get-server g} gives s1 without calling g.
        object server = ((global::clojure.lang.IFn)(object)global::ServerLookup.ServerKey).invoke(source);
        object result;
        if (!(server is bool ? (bool)server : server != null)) {
            object effectGetServer = ((global::clojure.lang.IFn)(object)global::ServerLookup.GetServerKey).invoke(effect);
            // The effect's :get-server wins over the source's; the source's is read only when the
            // effect has none.
            object getServer = (effectGetServer is bool ? (bool)effectGetServer : effectGetServer != null) ? effectGetServer : (object)((global::clojure.lang.IFn)(object)global::ServerLookup.GetServerKey).invoke(source);
            // With neither the effect nor the source giving :get-server the result is nil, and
            // server-url of nil is nil too, so the request gets no url from a server.
            if (!(getServer is bool ? (bool)getServer : getServer != null)) {
                result = (object)null;
            } else {
                // Calls the chosen function with the source's :servers (nil when the source has
                // none) and the whole effect, and returns its result unchecked. Example: a
                // get-server returning the first of its servers, with :servers [s1 s2], gives s1.
                result = ((global::clojure.lang.IFn)getServer).invoke((object)((global::clojure.lang.IFn)(object)global::ServerLookup.ServersKey).invoke(source), effect);
            }
        } else {
            result = server;
        }
        return result;
    }

    /// <summary>
    /// Only the two-argument call, source then effect, is supported.
    /// </summary>
    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs server-url: given a server map and a key vector, returns the value stored under the first
/// key whose value is not nil.
/// </summary>
public class FirstAvailableServer : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Var FirstVar;

    internal static global::clojure.lang.Var IsSomeVar;

    internal static global::clojure.lang.Var MapVar;

    internal static global::clojure.lang.Var FilterVar;

    internal static global::clojure.lang.Var TakeVar;

    static FirstAvailableServer() {
        global::FirstAvailableServer.FirstVar = global::clojure.lang.RT.@var("clojure.core", "first");
        global::FirstAvailableServer.IsSomeVar = global::clojure.lang.RT.@var("clojure.core", "some?");
        global::FirstAvailableServer.MapVar = global::clojure.lang.RT.@var("clojure.core", "map");
        global::FirstAvailableServer.FilterVar = global::clojure.lang.RT.@var("clojure.core", "filter");
        global::FirstAvailableServer.TakeVar = global::clojure.lang.RT.@var("clojure.core", "take");
    }

    public FirstAvailableServer() {
    }

    public override object invoke(object server, object v) {
        // Maps the server over the keys (a map called as a function looks the key up), keeps
        // non-nil values with some?, takes one and returns it. Example: server {:url "a"
        // :server/url "b"} with [:server-url :url :server/url] yields (nil "a" "b") and returns
        // "a". Because some? is true for false, a false value counts as found here. A nil or false
        // server gives nil without any lookup, and so does a server with none of the keys.
        return (server is bool ? (bool)server : server != null) ? (object)((global::clojure.lang.IFn)(object)global::FirstAvailableServer.FirstVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)global::FirstAvailableServer.TakeVar.getRawRoot()).invoke((object)1L, (object)((global::clojure.lang.IFn)(object)global::FirstAvailableServer.FilterVar.getRawRoot()).invoke((object)global::FirstAvailableServer.IsSomeVar.getRawRoot(), (object)((global::clojure.lang.IFn)(object)global::FirstAvailableServer.MapVar.getRawRoot()).invoke(server, v)))) : (object)null;
    }

    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs get-encoder: turns the name in an op's :body-encoder into the function SyncRequestBuilder
/// hands to update-body-by-encoder.
/// </summary>
public class BodyEncoderResolver : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword StringKey;

    internal static global::clojure.lang.Keyword RecordCompressedKey;

    internal static global::clojure.lang.Var StrVar;

    internal static global::clojure.lang.Var ExInfoVar;

    internal static global::clojure.lang.Var CompVar;

    internal static global::clojure.lang.Var RecordInFormToStringVar;

    static BodyEncoderResolver() {
        global::BodyEncoderResolver.StringKey = global::clojure.lang.Keyword.intern((string)null, "string");
        global::BodyEncoderResolver.RecordCompressedKey = global::clojure.lang.Keyword.intern((string)null, "record-compressed-clojure");
        global::BodyEncoderResolver.StrVar = global::clojure.lang.RT.@var("clojure.core", "str");
        global::BodyEncoderResolver.ExInfoVar = global::clojure.lang.RT.@var("clojure.core", "ex-info");
        global::BodyEncoderResolver.CompVar = global::clojure.lang.RT.@var("clojure.core", "comp");
        global::BodyEncoderResolver.RecordInFormToStringVar = global::clojure.lang.RT.@var("nornerio.sync-game", "record-in-form->string");
    }

    public BodyEncoderResolver() {
    }

    public override object invoke(object encoder) {
        // nil or false falls back to :string, so an op without :body-encoder gets str.
        object encoderType = (encoder is bool ? (bool)encoder : encoder != null) ? encoder : (object)global::BodyEncoderResolver.StringKey;
        // Keywords are interned, so a reference comparison matches every :string keyword; a string
        // "string" or a symbol does not match and reaches the throw.
        if (encoderType == (object)global::BodyEncoderResolver.StringKey) {
            return (object)global::BodyEncoderResolver.StrVar.getRawRoot();
        }
        if (encoderType == (object)global::BodyEncoderResolver.RecordCompressedKey) {
            // comp applies right to left: record-in-form->string runs on the body first and str
            // turns its result into a string.
            return ((global::clojure.lang.IFn)(object)global::BodyEncoderResolver.CompVar.getRawRoot()).invoke((object)global::BodyEncoderResolver.StrVar.getRawRoot(), (object)global::BodyEncoderResolver.RecordInFormToStringVar.getRawRoot());
        }
        // Any other name throws an ex-info with empty data whose message ends with the name as
        // given; a :json name, for example, gives the message "not support encoder type :json".
        throw (global::System.Exception)(object)((global::clojure.lang.IFn)(object)global::BodyEncoderResolver.ExInfoVar.getRawRoot()).invoke((object)((string)(object)((global::clojure.lang.IFn)(object)global::BodyEncoderResolver.StrVar.getRawRoot()).invoke((object)"not support encoder type ", encoder)), (object)global::clojure.lang.PersistentArrayMap.EMPTY);
    }

    public override bool HasArity(int v) {
        if (v != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs get-decoder: turns the name in an op's :result-decoder or :error-decoder into the function
/// add-result-decoder or add-error-decoder receives.
/// </summary>
public class BodyDecoderResolver : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword ClojureKey;

    internal static global::clojure.lang.Keyword StringDecoderKey;

    internal static global::clojure.lang.Keyword RecordCompressedDecoderKey;

    internal static global::clojure.lang.Var StrVar;

    internal static global::clojure.lang.Var StringInFormToRecordVar;

    internal static global::clojure.lang.Var IdentityVar;

    internal static global::clojure.lang.Var StrToEdnVar;

    internal static global::clojure.lang.Var ExInfoVar;

    internal static global::clojure.lang.Var ReadStringVar;

    internal static global::clojure.lang.Var CompVar;

    static BodyDecoderResolver() {
        global::BodyDecoderResolver.ClojureKey = global::clojure.lang.Keyword.intern((string)null, "clojure");
        global::BodyDecoderResolver.StringDecoderKey = global::clojure.lang.Keyword.intern((string)null, "string");
        global::BodyDecoderResolver.RecordCompressedDecoderKey = global::clojure.lang.Keyword.intern((string)null, "record-compressed-clojure");
        global::BodyDecoderResolver.StrVar = global::clojure.lang.RT.@var("clojure.core", "str");
        global::BodyDecoderResolver.StringInFormToRecordVar = global::clojure.lang.RT.@var("nornerio.sync-game", "string-in-form->record");
        global::BodyDecoderResolver.IdentityVar = global::clojure.lang.RT.@var("clojure.core", "identity");
        global::BodyDecoderResolver.StrToEdnVar = global::clojure.lang.RT.@var("nornerio.sync-game", "str->edn");
        global::BodyDecoderResolver.ExInfoVar = global::clojure.lang.RT.@var("clojure.core", "ex-info");
        global::BodyDecoderResolver.ReadStringVar = global::clojure.lang.RT.@var("clojure.edn", "read-string");
        global::BodyDecoderResolver.CompVar = global::clojure.lang.RT.@var("clojure.core", "comp");
    }

    public BodyDecoderResolver() {
    }

    public override object invoke(object decoder) {
        // nil or false falls back to :clojure, so an op that names no decoder has its bodies read
        // as EDN.
        object decoderType = (decoder is bool ? (bool)decoder : decoder != null) ? decoder : (object)global::BodyDecoderResolver.ClojureKey;
        // edn/read-string reads one form and evaluates nothing; a nil or empty string gives nil.
        if (decoderType == (object)global::BodyDecoderResolver.ClojureKey) {
            return (object)global::BodyDecoderResolver.ReadStringVar.getRawRoot();
        }
        if (decoderType == (object)global::BodyDecoderResolver.StringDecoderKey) {
            // :string passes the body through unchanged by way of identity.
            return (object)global::BodyDecoderResolver.IdentityVar.getRawRoot();
        }
        if (decoderType == (object)global::BodyDecoderResolver.RecordCompressedDecoderKey) {
            // Runs right to left: str->edn first, then string-in-form->record on what it returns.
            return ((global::clojure.lang.IFn)(object)global::BodyDecoderResolver.CompVar.getRawRoot()).invoke((object)global::BodyDecoderResolver.StringInFormToRecordVar.getRawRoot(), (object)global::BodyDecoderResolver.StrToEdnVar.getRawRoot());
        }
        // Unknown names throw ex-info with the name in the message and empty data; a truthy value
        // that is not one of the three keywords, such as a string, throws the same way.
        throw (global::System.Exception)(object)((global::clojure.lang.IFn)(object)global::BodyDecoderResolver.ExInfoVar.getRawRoot()).invoke((object)((string)(object)((global::clojure.lang.IFn)(object)global::BodyDecoderResolver.StrVar.getRawRoot()).invoke((object)"not support decoder type ", decoder)), (object)global::clojure.lang.PersistentArrayMap.EMPTY);
    }

    public override bool HasArity(int v) {
        if (v != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs build-db-tx-effect: wraps one :db/assoc-in operation in a vector, the shape both executors
/// pass to the system's :db-tx function.
/// </summary>
public class AssocInDbEffect : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword AssocInPathKey;

    static AssocInDbEffect() {
        // A namespaced keyword, :db/assoc-in, unlike the plain keywords used elsewhere in these
        // classes.
        global::AssocInDbEffect.AssocInPathKey = global::clojure.lang.Keyword.intern("db", "assoc-in");
    }

    public AssocInDbEffect() {
    }

    public override global::clojure.lang.APersistentVector invokeTyped(object v, object path) {
        // Takes the value first and the path second, the reverse of the order inside the tuple it
        // builds. Example: v conn and path [:sync :c1] give [[:db/assoc-in [:sync :c1] conn]]; the
        // nil v that the stop executor passes gives [[:db/assoc-in [:sync :c1] nil]].
        return (global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::AssocInDbEffect.AssocInPathKey, path, v})});
    }

    public override object invoke(object v, object path) {
        // The untyped IFn entry point forwards to invokeTyped, so both paths return the same
        // vector.
        return this.invokeTyped(v, path);
    }

    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// The callback SyncRequestBuilder hands to execute-sync-req; it closes over one request's context,
/// request, effect and user through the four instance fields, all of which must be set before it is
/// invoked.
/// </summary>
public class DataSyncEventBuilder : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword EventIdKey;

    internal static global::clojure.lang.Keyword DataSyncRespKey;

    internal static global::clojure.lang.Keyword FromReqKey;

    internal static global::clojure.lang.Keyword FromUserKey;

    internal static global::clojure.lang.Keyword UsernameKey;

    internal static global::clojure.lang.Keyword FromEffectKey;

    internal static global::clojure.lang.Keyword DispatchEventKey;

    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var AssocVar;

    /// <summary>
    /// The system's :context; its :dispatch-event is read and called on every invoke without a nil
    /// check.
    /// </summary>
    internal object context;

    /// <summary>
    /// The user of the request: the effect's :from-user, else the :username value from :f-token.
    /// </summary>
    internal object Payload;

    internal object effect;

    /// <summary>
    /// The request after every helper step, encoding and decoders included, exactly as it was
    /// passed to execute-sync-req.
    /// </summary>
    internal object req;

    static DataSyncEventBuilder() {
        global::DataSyncEventBuilder.EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
        global::DataSyncEventBuilder.DataSyncRespKey = global::clojure.lang.Keyword.intern("raw-op-id", "data-sync-resp");
        global::DataSyncEventBuilder.FromReqKey = global::clojure.lang.Keyword.intern((string)null, "from-req");
        global::DataSyncEventBuilder.FromUserKey = global::clojure.lang.Keyword.intern((string)null, "from-user");
        global::DataSyncEventBuilder.UsernameKey = global::clojure.lang.Keyword.intern((string)null, "username");
        global::DataSyncEventBuilder.FromEffectKey = global::clojure.lang.Keyword.intern((string)null, "from-effect");
        global::DataSyncEventBuilder.DispatchEventKey = global::clojure.lang.Keyword.intern((string)null, "dispatch-event");
        global::DataSyncEventBuilder.MergeVar = global::clojure.lang.RT.@var("clojure.core", "merge");
        global::DataSyncEventBuilder.AssocVar = global::clojure.lang.RT.@var("clojure.core", "assoc");
    }

    public DataSyncEventBuilder() {
    }

    /// <summary>
    /// Dispatches the sync result as a :raw-op-id/data-sync-resp event carrying the request, the
    /// effect and the user it was made for (Payload).
    /// </summary>
    public override object invoke(object result) {
        // A context without :dispatch-event gives nil here, and calling it below then fails
        // instead of dispatching.
        object dispatchEvent = ((global::clojure.lang.IFn)(object)global::DataSyncEventBuilder.DispatchEventKey).invoke(this.context);
        // merge lets the fixed keys win, so an :event-id, :from-req or :from-effect already in
        // result is replaced; a nil result gives just these three keys. Example: result {:body b
        // :event-id :x} becomes {:body b :event-id :raw-op-id/data-sync-resp :from-req req
        // :from-effect effect}.
        object @event = ((global::clojure.lang.IFn)(object)global::DataSyncEventBuilder.MergeVar.getRawRoot()).invoke(result, (object)global::clojure.lang.RT.mapUniqueKeys(global::DataSyncEventBuilder.EventIdKey, global::DataSyncEventBuilder.DataSyncRespKey, global::DataSyncEventBuilder.FromReqKey, this.req, global::DataSyncEventBuilder.FromEffectKey, this.effect));
        // :from-user is added last, so it too overrides a key of that name in result; whatever the
        // dispatch function returns is returned by this callback.
        return ((global::clojure.lang.IFn)dispatchEvent).invoke(((global::clojure.lang.IFn)(object)global::DataSyncEventBuilder.AssocVar.getRawRoot()).invoke(@event, (object)global::DataSyncEventBuilder.FromUserKey, this.Payload));
    }

    public override bool HasArity(int v) {
        if (v != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs sync-effect-&gt;sync-event; takes the system, as a map or as a seq of keys and values, and
/// one :data-sync effect.
/// </summary>
public class SyncRequestBuilder : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword ResultDecoderKey;

    internal static global::clojure.lang.Keyword EventIdKey;

    internal static global::clojure.lang.Keyword DataSyncRespKey;

    internal static global::clojure.lang.Keyword FReqTemplateKey;

    internal static global::clojure.lang.Keyword StartLineKey;

    internal static global::clojure.lang.Keyword SourceSpanKey;

    internal static global::clojure.lang.Keyword FromReqKey;

    internal static global::clojure.lang.Keyword FTokenKey;

    internal static global::clojure.lang.Keyword ServerKey;

    internal static global::clojure.lang.Keyword FromUserKey;

    internal static global::clojure.lang.Keyword UsernameKey;

    internal static global::clojure.lang.Keyword EndColumnKey;

    internal static global::clojure.lang.Keyword BodyEncoderKey;

    internal static global::clojure.lang.Keyword FromEffectKey;

    internal static global::clojure.lang.Keyword OpKey;

    internal static global::clojure.lang.Keyword SourceKey;

    internal static global::clojure.lang.Keyword ServerUrlKey;

    internal static global::clojure.lang.Keyword ColumnKey;

    internal static global::clojure.lang.Keyword ErrorDecoderKey;

    internal static global::clojure.lang.Keyword LineKey;

    internal static global::clojure.lang.Keyword SupportOpKey;

    internal static global::clojure.lang.Keyword UrlKey;

    internal static global::clojure.lang.Keyword EndLineKey;

    internal static global::clojure.lang.Keyword StartColumnKey;

    internal static global::clojure.lang.Keyword ContextKey;

    internal static global::clojure.lang.Keyword FReqToDbConnPathKey;

    internal static global::clojure.lang.Keyword DispatchEventKey;

    internal static global::clojure.lang.Keyword EffectKey;

    internal static global::clojure.lang.Keyword NetworkKey;

    internal static global::clojure.lang.Keyword OpIdKey;

    internal static global::clojure.lang.Keyword FSyncSourceKey;

    internal static global::clojure.lang.Var GetDecoderVar;

    internal static global::clojure.lang.Var AddPullableToBodyVar;

    internal static global::clojure.lang.Var AddUrlQueryArgsVar;

    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var UpdateBodyByEncoderVar;

    internal static global::clojure.lang.Var AddOpPullToBodyVar;

    internal static global::clojure.lang.Var AddPullableMultiToBodyVar;

    internal static global::clojure.lang.Var AddResultDecoderVar;

    internal static global::clojure.lang.Var ReqTemplateVar;

    internal static global::clojure.lang.Var AddNetworkOpVar;

    internal static global::clojure.lang.Var ServerUrlVar;

    internal static global::clojure.lang.Var GetEncoderVar;

    internal static global::clojure.lang.Var AddOpArgsToBodyVar;

    internal static global::clojure.lang.Var AddOpNameToBodyVar;

    internal static global::clojure.lang.Var AddErrorDecoderVar;

    internal static global::clojure.lang.Var ExInfoVar;

    internal static global::clojure.lang.Var ExecuteSyncReqVar;

    internal static global::clojure.lang.Var SomeVar;

    internal static global::clojure.lang.Var AssocVar;

    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var IsNilVar;

    internal static global::clojure.lang.Var UrlKeysVar;

    internal static global::clojure.lang.Var FindServerVar;

    internal static global::clojure.lang.Var GetInVar;

    internal static global::clojure.lang.Var IsSeqVar;

    internal static global::clojure.lang.Var BuildDbTxEffectVar;

    internal static global::clojure.lang.Var AddOauthTokenVar;

    internal static global::clojure.lang.Var AddServerUrlVar;

    internal static global::clojure.lang.Var AppendUrlPathArgsVar;

    /// <summary>
    /// Resolves every keyword and var once, when the class is first used; invoke reads each var's
    /// root at the moment of the call, so rebinding a request helper later changes the chain
    /// without touching this class.
    /// </summary>
    static SyncRequestBuilder() {
        global::SyncRequestBuilder.ResultDecoderKey = global::clojure.lang.Keyword.intern((string)null, "result-decoder");
        global::SyncRequestBuilder.EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
        global::SyncRequestBuilder.DataSyncRespKey = global::clojure.lang.Keyword.intern("raw-op-id", "data-sync-resp");
        global::SyncRequestBuilder.FReqTemplateKey = global::clojure.lang.Keyword.intern((string)null, "f-req-template");
        global::SyncRequestBuilder.StartLineKey = global::clojure.lang.Keyword.intern((string)null, "start-line");
        global::SyncRequestBuilder.SourceSpanKey = global::clojure.lang.Keyword.intern((string)null, "source-span");
        global::SyncRequestBuilder.FromReqKey = global::clojure.lang.Keyword.intern((string)null, "from-req");
        global::SyncRequestBuilder.FTokenKey = global::clojure.lang.Keyword.intern((string)null, "f-token");
        global::SyncRequestBuilder.ServerKey = global::clojure.lang.Keyword.intern((string)null, "server");
        global::SyncRequestBuilder.FromUserKey = global::clojure.lang.Keyword.intern((string)null, "from-user");
        global::SyncRequestBuilder.UsernameKey = global::clojure.lang.Keyword.intern((string)null, "username");
        global::SyncRequestBuilder.EndColumnKey = global::clojure.lang.Keyword.intern((string)null, "end-column");
        global::SyncRequestBuilder.BodyEncoderKey = global::clojure.lang.Keyword.intern((string)null, "body-encoder");
        global::SyncRequestBuilder.FromEffectKey = global::clojure.lang.Keyword.intern((string)null, "from-effect");
        global::SyncRequestBuilder.OpKey = global::clojure.lang.Keyword.intern((string)null, "op");
        global::SyncRequestBuilder.SourceKey = global::clojure.lang.Keyword.intern((string)null, "source");
        global::SyncRequestBuilder.ServerUrlKey = global::clojure.lang.Keyword.intern((string)null, "server-url");
        global::SyncRequestBuilder.ColumnKey = global::clojure.lang.Keyword.intern((string)null, "column");
        global::SyncRequestBuilder.ErrorDecoderKey = global::clojure.lang.Keyword.intern((string)null, "error-decoder");
        global::SyncRequestBuilder.LineKey = global::clojure.lang.Keyword.intern((string)null, "line");
        global::SyncRequestBuilder.SupportOpKey = global::clojure.lang.Keyword.intern((string)null, "support-op");
        global::SyncRequestBuilder.UrlKey = global::clojure.lang.Keyword.intern((string)null, "url");
        global::SyncRequestBuilder.EndLineKey = global::clojure.lang.Keyword.intern((string)null, "end-line");
        global::SyncRequestBuilder.StartColumnKey = global::clojure.lang.Keyword.intern((string)null, "start-column");
        global::SyncRequestBuilder.ContextKey = global::clojure.lang.Keyword.intern((string)null, "context");
        global::SyncRequestBuilder.FReqToDbConnPathKey = global::clojure.lang.Keyword.intern((string)null, "f-req->db-conn-path");
        global::SyncRequestBuilder.DispatchEventKey = global::clojure.lang.Keyword.intern((string)null, "dispatch-event");
        global::SyncRequestBuilder.EffectKey = global::clojure.lang.Keyword.intern((string)null, "effect");
        global::SyncRequestBuilder.NetworkKey = global::clojure.lang.Keyword.intern((string)null, "network");
        global::SyncRequestBuilder.OpIdKey = global::clojure.lang.Keyword.intern((string)null, "op-id");
        global::SyncRequestBuilder.FSyncSourceKey = global::clojure.lang.Keyword.intern((string)null, "f-sync-source");
        global::SyncRequestBuilder.GetDecoderVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "get-decoder");
        global::SyncRequestBuilder.AddPullableToBodyVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-pullable-to-body");
        global::SyncRequestBuilder.AddUrlQueryArgsVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-url-query-args");
        global::SyncRequestBuilder.MergeVar = global::clojure.lang.RT.@var("clojure.core", "merge");
        global::SyncRequestBuilder.UpdateBodyByEncoderVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "update-body-by-encoder");
        global::SyncRequestBuilder.AddOpPullToBodyVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-op-pull-to-body");
        global::SyncRequestBuilder.AddPullableMultiToBodyVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-pullable-multi-to-body");
        global::SyncRequestBuilder.AddResultDecoderVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-result-decoder");
        global::SyncRequestBuilder.ReqTemplateVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "req-template");
        global::SyncRequestBuilder.AddNetworkOpVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-network-op");
        global::SyncRequestBuilder.ServerUrlVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "server-url");
        global::SyncRequestBuilder.GetEncoderVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "get-encoder");
        global::SyncRequestBuilder.AddOpArgsToBodyVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-op-args-to-body");
        global::SyncRequestBuilder.AddOpNameToBodyVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-op-name-to-body");
        global::SyncRequestBuilder.AddErrorDecoderVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-error-decoder");
        global::SyncRequestBuilder.ExInfoVar = global::clojure.lang.RT.@var("clojure.core", "ex-info");
        global::SyncRequestBuilder.ExecuteSyncReqVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.protocol", "execute-sync-req");
        global::SyncRequestBuilder.SomeVar = global::clojure.lang.RT.@var("clojure.core", "some");
        global::SyncRequestBuilder.AssocVar = global::clojure.lang.RT.@var("clojure.core", "assoc");
        global::SyncRequestBuilder.SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        global::SyncRequestBuilder.IsNilVar = global::clojure.lang.RT.@var("clojure.core", "nil?");
        global::SyncRequestBuilder.UrlKeysVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "url-keys");
        global::SyncRequestBuilder.FindServerVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "find-server");
        global::SyncRequestBuilder.GetInVar = global::clojure.lang.RT.@var("clojure.core", "get-in");
        global::SyncRequestBuilder.IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
        global::SyncRequestBuilder.BuildDbTxEffectVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "build-db-tx-effect");
        global::SyncRequestBuilder.AddOauthTokenVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-oauth-token");
        global::SyncRequestBuilder.AddServerUrlVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "add-server-url");
        global::SyncRequestBuilder.AppendUrlPathArgsVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "append-url-path-args");
    }

    public SyncRequestBuilder() {
    }

    /// <summary>
    /// Builds the request of one :data-sync effect from the sync source that supports its op,
    /// carries it out over the op's network, and gives back the db transaction that keeps the
    /// connection (or request) the network gives back under the request's db-conn path.
    /// Responses are dispatched as :raw-op-id/data-sync-resp events.
    /// </summary>
    public override object invoke(object system, object effect) {
        object sysIsSeq = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.IsSeqVar.getRawRoot()).invoke(system);
        // A system given as a seq of alternating keys and values, such as (:f-sync-source fs
        // :context c), becomes a hash map, and an odd count throws; any other value, normally a
        // map, is used as is.
        object sys = (sysIsSeq is bool ? (bool)sysIsSeq : sysIsSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.SeqVar.getRawRoot()).invoke(system)) : system;
        // Of the functions taken from the system, only :f-req-template is checked before use;
        // :f-sync-source and :f-req->db-conn-path are always called, and :f-token is called
        // whenever the effect lacks :from-user.
        object fSyncSource = global::clojure.lang.RT.get(sys, global::SyncRequestBuilder.FSyncSourceKey);
        object fReqTemplate = global::clojure.lang.RT.get(sys, global::SyncRequestBuilder.FReqTemplateKey);
        object fToken = global::clojure.lang.RT.get(sys, global::SyncRequestBuilder.FTokenKey);
        object fReqToDbConnPath = global::clojure.lang.RT.get(sys, global::SyncRequestBuilder.FReqToDbConnPathKey);
        object context = global::clojure.lang.RT.get(sys, global::SyncRequestBuilder.ContextKey);
        object opId = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.OpIdKey).invoke(effect);
        // The source is found by the effect's :op-id; SupportOpTemplateBuilder later calls
        // :f-sync-source again with the same id to get its own source.
        object source = ((global::clojure.lang.IFn)fSyncSource).invoke(opId);
        object isNil = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.IsNilVar.getRawRoot()).invoke(source);
        // Only nil stops here, before any request is built or sent; the ex-info carries the op id
        // and the whole effect as data.
        if ((isNil is bool ? (bool)isNil : isNil != null)) {
            throw (global::System.Exception)((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.ExInfoVar.getRawRoot()).invoke((object)"no sync source supports the op", (object)global::clojure.lang.RT.mapUniqueKeys(global::SyncRequestBuilder.OpKey, opId, global::SyncRequestBuilder.EffectKey, effect));
        }
        // The op definition sits under [:support-op op-id] of the source; a source without that
        // entry gives nil, and every request helper below then receives a nil op.
        object op = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.GetInVar.getRawRoot()).invoke(source, (object)global::clojure.lang.RT.vector(global::SyncRequestBuilder.SupportOpKey, opId));
        // The effect's own :server-url (a game's server) wins over the source's server.
        object url = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.SomeVar.getRawRoot()).invoke(effect, global::SyncRequestBuilder.UrlKeysVar.getRawRoot());
        // No truthy url on the effect: fall back to the server find-server chooses and its first
        // non-nil value under url-keys. Example: effect {} and source {:server {:url "h"}} give
        // "h".
        if (!(url is bool ? (bool)url : url != null)) {
            object server = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.FindServerVar.getRawRoot()).invoke(source, effect);
            url = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.ServerUrlVar.getRawRoot()).invoke(server, global::SyncRequestBuilder.UrlKeysVar.getRawRoot());
        }
        object api = global::clojure.lang.RT.get(op, global::clojure.lang.Keyword.intern((string)null, "api"));
        // The op's :api is appended after a slash only when both it and a url exist. Example: url
        // "h:80" with :api "v2" gives "h:80/v2"; with no url the api is dropped rather than used
        // alone.
        if ((api is bool ? (bool)api : api != null) && (url is bool ? (bool)url : url != null)) {
            url = string.Concat(url, "/", api);
        }
        // The op's template over the effect, then the system's own request defaults
        // (:f-req-template, such as the http timeouts) under it.
        global::SupportOpTemplateBuilder template = new global::SupportOpTemplateBuilder();
        // The builder reads the source and op itself through :f-sync-source, so it is given the
        // lookup function rather than the source found above.
        template.SupportOpLookup = fSyncSource;
        object req = template.invoke(effect);
        // Optional: without :f-req-template the template result goes on unchanged.
        if (fReqTemplate is bool ? (bool)fReqTemplate : fReqTemplate != null) {
            req = ((global::clojure.lang.IFn)fReqTemplate).invoke(req);
        }
        // From here each request helper takes the req returned by the step before and returns the
        // next one, so this order is the order in which they see it; the server url is placed
        // before the path and query steps run.
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddServerUrlVar.getRawRoot()).invoke(req, url);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AppendUrlPathArgsVar.getRawRoot()).invoke(req, op, effect);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddUrlQueryArgsVar.getRawRoot()).invoke(req, op, effect);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddOauthTokenVar.getRawRoot()).invoke(req, op, fToken);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddOpNameToBodyVar.getRawRoot()).invoke(req, op);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddOpPullToBodyVar.getRawRoot()).invoke(req, op, effect);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddOpArgsToBodyVar.getRawRoot()).invoke(req, op, effect);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddPullableToBodyVar.getRawRoot()).invoke(req, op, effect);
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddPullableMultiToBodyVar.getRawRoot()).invoke(req, source, effect);
        // The encoder named by the op's :body-encoder, str when it names none, is applied only
        // after every step that adds to the body has run.
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.UpdateBodyByEncoderVar.getRawRoot()).invoke(req, ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.GetEncoderVar.getRawRoot()).invoke(global::clojure.lang.RT.get(op, global::SyncRequestBuilder.BodyEncoderKey)));
        // The result and error decoders are resolved separately, each defaulting to
        // edn/read-string; an unknown decoder or encoder name throws here, before execute-sync-req
        // is reached.
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddResultDecoderVar.getRawRoot()).invoke(req, ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.GetDecoderVar.getRawRoot()).invoke(global::clojure.lang.RT.get(op, global::SyncRequestBuilder.ResultDecoderKey)));
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddErrorDecoderVar.getRawRoot()).invoke(req, ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.GetDecoderVar.getRawRoot()).invoke(global::clojure.lang.RT.get(op, global::SyncRequestBuilder.ErrorDecoderKey)));
        // The network op is added last, so it receives the request with every other step applied.
        req = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.AddNetworkOpVar.getRawRoot()).invoke(req, op);
        object fromUser = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.FromUserKey).invoke(effect);
        // The effect's :from-user is preferred; otherwise :f-token is called with :username, so it
        // has to be callable, a function or a map, whenever effects arrive without :from-user.
        object user = (fromUser is bool ? (bool)fromUser : fromUser != null) ? fromUser : ((global::clojure.lang.IFn)fToken).invoke((object)global::SyncRequestBuilder.UsernameKey);
        // One callback per request; all four fields are set before it is handed on, since its
        // invoke reads each of them.
        global::DataSyncEventBuilder onResult = new global::DataSyncEventBuilder();
        onResult.context = context;
        onResult.req = req;
        onResult.effect = effect;
        onResult.Payload = user;
        // execute-sync-req receives the finished request, the system map and the callback, and its
        // return value is taken as the connection to keep.
        object conn = ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.ExecuteSyncReqVar.getRawRoot()).invoke(req, sys, (object)onResult);
        // :f-req->db-conn-path turns the finished request into a db path, and the [[:db/assoc-in
        // path conn]] built from it is what the caller passes to :db-tx. Example: a path function
        // giving [:conns :games] yields [[:db/assoc-in [:conns :games] conn]].
        return ((global::clojure.lang.IFn)(object)global::SyncRequestBuilder.BuildDbTxEffectVar.getRawRoot()).invoke(conn, ((global::clojure.lang.IFn)fReqToDbConnPath).invoke(req));
    }

    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs sync-effects-&gt;sync-events; takes the system as a reference, since it is dereferenced,
/// and a collection of :data-sync effects.
/// </summary>
public class SyncEffectEventMapper : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword DbTxKey;

    internal static global::clojure.lang.Var DoallVar;

    internal static global::clojure.lang.Var DerefVar;

    internal static global::clojure.lang.Var SyncEffectToSyncEventVar;

    internal static global::clojure.lang.Var PartialVar;

    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var MapVar;

    internal static global::clojure.lang.Var IsSeqVar;

    static SyncEffectEventMapper() {
        global::SyncEffectEventMapper.DbTxKey = global::clojure.lang.Keyword.intern((string)null, "db-tx");
        global::SyncEffectEventMapper.DoallVar = global::clojure.lang.RT.@var("clojure.core", "doall");
        global::SyncEffectEventMapper.DerefVar = global::clojure.lang.RT.@var("clojure.core", "deref");
        global::SyncEffectEventMapper.SyncEffectToSyncEventVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "sync-effect->sync-event");
        global::SyncEffectEventMapper.PartialVar = global::clojure.lang.RT.@var("clojure.core", "partial");
        global::SyncEffectEventMapper.SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        global::SyncEffectEventMapper.MapVar = global::clojure.lang.RT.@var("clojure.core", "map");
        global::SyncEffectEventMapper.IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
    }

    public SyncEffectEventMapper() {
    }

    public override object invoke(object system, object effects) {
        // The state is read once, and turned into a map if it is a key/value seq; every effect in
        // the batch is built against this single snapshot, not against what :db-tx writes for
        // earlier effects.
        object state = ((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.DerefVar.getRawRoot()).invoke(system);
        object isSeq = ((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.IsSeqVar.getRawRoot()).invoke(state);
        object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)(object)((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.SeqVar.getRawRoot()).invoke((object)(global::clojure.lang.ISeq)state)) : state;
        // :db-tx is taken from the snapshot but is called with the reference itself, so it can
        // update the live system.
        object dbTx = global::clojure.lang.RT.@get(stateMap, (object)global::SyncEffectEventMapper.DbTxKey);
        // Two lazy maps: the inner one turns each effect into its db transaction through
        // sync-effect->sync-event with the snapshot, the outer one passes each transaction to
        // :db-tx with the system reference. doall realizes both before returning, so every request
        // is made and every transaction applied now; without it nothing would run until the caller
        // walked the result. An empty effects collection gives an empty seq and no calls.
        return ((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.DoallVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.MapVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.PartialVar.getRawRoot()).invoke(dbTx, system), (object)((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.MapVar.getRawRoot()).invoke((object)((global::clojure.lang.IFn)(object)global::SyncEffectEventMapper.PartialVar.getRawRoot()).invoke((object)global::SyncEffectEventMapper.SyncEffectToSyncEventVar.getRawRoot(), stateMap), effects)));
    }

    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// A callback taking one [req effect] pair; SyncConnectionDisposer calls it once for each effect it
/// stops.
/// </summary>
public class StopSyncEventHandler : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword StopDataSyncKey;

    internal static global::clojure.lang.Keyword EventIdKey;

    internal static global::clojure.lang.Keyword FromReqKey;

    internal static global::clojure.lang.Keyword FromEffectKey;

    internal static global::clojure.lang.Keyword DispatchEventKey;

    /// <summary>
    /// Set by SyncConnectionDisposer before the first invoke; its :dispatch-event is called without
    /// a nil check.
    /// </summary>
    internal object context;

    static StopSyncEventHandler() {
        global::StopSyncEventHandler.StopDataSyncKey = global::clojure.lang.Keyword.intern("raw-op-id", "stop-data-sync");
        global::StopSyncEventHandler.EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
        global::StopSyncEventHandler.FromReqKey = global::clojure.lang.Keyword.intern((string)null, "from-req");
        global::StopSyncEventHandler.FromEffectKey = global::clojure.lang.Keyword.intern((string)null, "from-effect");
        global::StopSyncEventHandler.DispatchEventKey = global::clojure.lang.Keyword.intern((string)null, "dispatch-event");
    }

    public StopSyncEventHandler() {
    }

    /// <summary>
    /// Takes [req effect] and dispatches the :raw-op-id/stop-data-sync event of that request.
    /// </summary>
    public override object invoke(object reqAndEffect) {
        object dispatchEvent = ((global::clojure.lang.IFn)(object)global::StopSyncEventHandler.DispatchEventKey).invoke(this.context);
        // The event has :event-id :raw-op-id/stop-data-sync plus the pair's request and effect;
        // unlike the response event, no :from-user is added. nth throws when the pair has fewer
        // than two elements.
        return ((global::clojure.lang.IFn)dispatchEvent).invoke((object)global::clojure.lang.RT.mapUniqueKeys(global::StopSyncEventHandler.EventIdKey, global::StopSyncEventHandler.StopDataSyncKey, global::StopSyncEventHandler.FromReqKey, global::clojure.lang.RT.nth(reqAndEffect, 0), global::StopSyncEventHandler.FromEffectKey, global::clojure.lang.RT.nth(reqAndEffect, 1)));
    }

    public override bool HasArity(int v) {
        if (v != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Builds an effect's request template by merging req-template of its sync source and op over the
/// effect; both the start and the stop path use it, so both derive the same template from the same
/// effect.
/// </summary>
public class SupportOpTemplateBuilder : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword SupportOpKey;

    internal static global::clojure.lang.Keyword OpIdKey;

    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var ReqTemplateVar;

    internal static global::clojure.lang.Var GetInVar;

    /// <summary>
    /// The :f-sync-source function of the system; it must be set before invoke, which calls it
    /// unchecked.
    /// </summary>
    internal object SupportOpLookup;

    static SupportOpTemplateBuilder() {
        global::SupportOpTemplateBuilder.SupportOpKey = global::clojure.lang.Keyword.intern((string)null, "support-op");
        global::SupportOpTemplateBuilder.OpIdKey = global::clojure.lang.Keyword.intern((string)null, "op-id");
        global::SupportOpTemplateBuilder.MergeVar = global::clojure.lang.RT.@var("clojure.core", "merge");
        global::SupportOpTemplateBuilder.ReqTemplateVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "req-template");
        global::SupportOpTemplateBuilder.GetInVar = global::clojure.lang.RT.@var("clojure.core", "get-in");
    }

    public SupportOpTemplateBuilder() {
    }

    public override object invoke(object effect) {
        // The source is looked up again here from the effect's :op-id, which is why callers hand
        // over the lookup function and not a source they already hold.
        object opId = ((global::clojure.lang.IFn)(object)global::SupportOpTemplateBuilder.OpIdKey).invoke(effect);
        object f = this.SupportOpLookup;
        object opConfig = ((global::clojure.lang.IFn)f).invoke((object)opId);
        // The op definition under [:support-op op-id], nil when the source lacks that op.
        object opDefinition = ((global::clojure.lang.IFn)(object)global::SupportOpTemplateBuilder.GetInVar.getRawRoot()).invoke(opConfig, (object)(global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(new object[]{global::SupportOpTemplateBuilder.SupportOpKey, opId}));
        // merge puts the template on top, so for a key in both the req-template value wins.
        // Example: effect {:op-id :o :timeout 5} with template {:timeout 10 :method :get} gives
        // {:op-id :o :timeout 10 :method :get}.
        return ((global::clojure.lang.IFn)(object)global::SupportOpTemplateBuilder.MergeVar.getRawRoot()).invoke(effect, (object)((global::clojure.lang.IFn)(object)global::SupportOpTemplateBuilder.ReqTemplateVar.getRawRoot()).invoke(opConfig, opDefinition));
    }

    public override bool HasArity(int v) {
        if (v != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Backs stop-sync-effects; unlike the start path it runs an explicit eager loop and returns a
/// vector.
/// </summary>
public class SyncConnectionDisposer : global::clojure.lang.AFunction {
    internal static global::clojure.lang.Keyword StopDataSyncKey;

    internal static global::clojure.lang.Keyword EventIdKey;

    internal static global::clojure.lang.Keyword StartLineKey;

    internal static global::clojure.lang.Keyword SourceSpanKey;

    internal static global::clojure.lang.Keyword FromReqKey;

    internal static global::clojure.lang.Keyword DisposeDelegateKey;

    internal static global::clojure.lang.Keyword EndColumnKey;

    internal static global::clojure.lang.Keyword FromEffectKey;

    internal static global::clojure.lang.Keyword ColumnKey;

    internal static global::clojure.lang.Keyword LineKey;

    internal static global::clojure.lang.Keyword FGetSyncConnKey;

    internal static global::clojure.lang.Keyword SupportOpKey;

    internal static global::clojure.lang.Keyword EndLineKey;

    internal static global::clojure.lang.Keyword StartColumnKey;

    internal static global::clojure.lang.Keyword ContextKey;

    internal static global::clojure.lang.Keyword FReqToDbConnPathKey;

    internal static global::clojure.lang.Keyword DispatchEventKey;

    internal static global::clojure.lang.Keyword DbTxKey;

    internal static global::clojure.lang.Keyword OpIdKey;

    internal static global::clojure.lang.Keyword FSyncSourceKey;

    internal static global::clojure.lang.Var MergeVar;

    internal static global::clojure.lang.Var JuxtVar;

    internal static global::clojure.lang.Var ReqTemplateVar;

    internal static global::clojure.lang.Var DoallVar;

    internal static global::clojure.lang.Var DerefVar;

    internal static global::clojure.lang.Var PartialVar;

    internal static global::clojure.lang.Var CompVar;

    internal static global::clojure.lang.Var SeqVar;

    internal static global::clojure.lang.Var MapVar;

    internal static global::clojure.lang.Var GetInVar;

    internal static global::clojure.lang.Var IsSeqVar;

    internal static global::clojure.lang.Var BuildDbTxEffectVar;

    static SyncConnectionDisposer() {
        global::SyncConnectionDisposer.StopDataSyncKey = global::clojure.lang.Keyword.intern("raw-op-id", "stop-data-sync");
        global::SyncConnectionDisposer.EventIdKey = global::clojure.lang.Keyword.intern((string)null, "event-id");
        global::SyncConnectionDisposer.StartLineKey = global::clojure.lang.Keyword.intern((string)null, "start-line");
        global::SyncConnectionDisposer.SourceSpanKey = global::clojure.lang.Keyword.intern((string)null, "source-span");
        global::SyncConnectionDisposer.FromReqKey = global::clojure.lang.Keyword.intern((string)null, "from-req");
        global::SyncConnectionDisposer.DisposeDelegateKey = global::clojure.lang.Keyword.intern((string)null, "dispose-delegate");
        global::SyncConnectionDisposer.EndColumnKey = global::clojure.lang.Keyword.intern((string)null, "end-column");
        global::SyncConnectionDisposer.FromEffectKey = global::clojure.lang.Keyword.intern((string)null, "from-effect");
        global::SyncConnectionDisposer.ColumnKey = global::clojure.lang.Keyword.intern((string)null, "column");
        global::SyncConnectionDisposer.LineKey = global::clojure.lang.Keyword.intern((string)null, "line");
        global::SyncConnectionDisposer.FGetSyncConnKey = global::clojure.lang.Keyword.intern((string)null, "f-get-sync-conn");
        global::SyncConnectionDisposer.SupportOpKey = global::clojure.lang.Keyword.intern((string)null, "support-op");
        global::SyncConnectionDisposer.EndLineKey = global::clojure.lang.Keyword.intern((string)null, "end-line");
        global::SyncConnectionDisposer.StartColumnKey = global::clojure.lang.Keyword.intern((string)null, "start-column");
        global::SyncConnectionDisposer.ContextKey = global::clojure.lang.Keyword.intern((string)null, "context");
        global::SyncConnectionDisposer.FReqToDbConnPathKey = global::clojure.lang.Keyword.intern((string)null, "f-req->db-conn-path");
        global::SyncConnectionDisposer.DispatchEventKey = global::clojure.lang.Keyword.intern((string)null, "dispatch-event");
        global::SyncConnectionDisposer.DbTxKey = global::clojure.lang.Keyword.intern((string)null, "db-tx");
        global::SyncConnectionDisposer.OpIdKey = global::clojure.lang.Keyword.intern((string)null, "op-id");
        global::SyncConnectionDisposer.FSyncSourceKey = global::clojure.lang.Keyword.intern((string)null, "f-sync-source");
        global::SyncConnectionDisposer.MergeVar = global::clojure.lang.RT.@var("clojure.core", "merge");
        global::SyncConnectionDisposer.JuxtVar = global::clojure.lang.RT.@var("clojure.core", "juxt");
        global::SyncConnectionDisposer.ReqTemplateVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect.request", "req-template");
        global::SyncConnectionDisposer.DoallVar = global::clojure.lang.RT.@var("clojure.core", "doall");
        global::SyncConnectionDisposer.DerefVar = global::clojure.lang.RT.@var("clojure.core", "deref");
        global::SyncConnectionDisposer.PartialVar = global::clojure.lang.RT.@var("clojure.core", "partial");
        global::SyncConnectionDisposer.CompVar = global::clojure.lang.RT.@var("clojure.core", "comp");
        global::SyncConnectionDisposer.SeqVar = global::clojure.lang.RT.@var("clojure.core", "seq");
        global::SyncConnectionDisposer.MapVar = global::clojure.lang.RT.@var("clojure.core", "map");
        global::SyncConnectionDisposer.GetInVar = global::clojure.lang.RT.@var("clojure.core", "get-in");
        global::SyncConnectionDisposer.IsSeqVar = global::clojure.lang.RT.@var("clojure.core", "seq?");
        global::SyncConnectionDisposer.BuildDbTxEffectVar = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "build-db-tx-effect");
    }

    public SyncConnectionDisposer() {
    }

    /// <summary>
    /// The :stop-data-sync effect executor: for each effect, the connection kept for its request is
    /// disposed, its stop event dispatched and its db-conn entry cleared.
    /// </summary>
    public override object invoke(object system, object effects) {
        // The system is dereferenced once and, if it is a key/value seq, turned into a map; every
        // function used below comes from this snapshot.
        object sysMap = ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.DerefVar.getRawRoot()).invoke(system);
        object isSeq = ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.IsSeqVar.getRawRoot()).invoke(sysMap);
        object sys = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.SeqVar.getRawRoot()).invoke(sysMap)) : sysMap;
        object fSyncSource = global::clojure.lang.RT.get(sys, global::SyncConnectionDisposer.FSyncSourceKey);
        object fGetSyncConn = global::clojure.lang.RT.get(sys, global::SyncConnectionDisposer.FGetSyncConnKey);
        object fReqToDbConnPath = global::clojure.lang.RT.get(sys, global::SyncConnectionDisposer.FReqToDbConnPathKey);
        object dbTx = global::clojure.lang.RT.get(sys, global::SyncConnectionDisposer.DbTxKey);
        object context = global::clojure.lang.RT.get(sys, global::SyncConnectionDisposer.ContextKey);
        // The context may lack :dispose-delegate; connections are then not disposed, but the stop
        // event and the db write still happen for each effect.
        object dispose = ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.DisposeDelegateKey).invoke(context);
        // One stop callback serves every effect in the batch.
        global::StopSyncEventHandler onStop = new global::StopSyncEventHandler();
        onStop.context = context;
        // Collects one :db-tx result per effect, in effect order.
        object result = global::clojure.lang.PersistentVector.EMPTY;
        // seq of an empty or nil collection is nil, which ends the loop at once, so no effects
        // give [].
        for (object s = ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.SeqVar.getRawRoot()).invoke(effects); s != null; s = ((global::clojure.lang.ISeq)s).next()) {
            object effect = ((global::clojure.lang.ISeq)s).first();
            object opId = ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.OpIdKey).invoke(effect);
            object source = ((global::clojure.lang.IFn)fSyncSource).invoke(opId);
            global::SupportOpTemplateBuilder template = new global::SupportOpTemplateBuilder();
            template.SupportOpLookup = fSyncSource;
            // Only the template is rebuilt, without :f-req-template or the helper chain.
            // :f-get-sync-conn and :f-req->db-conn-path see this template-level request, so for
            // the entry written when the sync started to be found and cleared, the path function
            // has to give the same path for it as for the finished request.
            object req = template.invoke(effect);
            // Called for every effect, so :f-get-sync-conn has to cope with requests for which no
            // connection is kept.
            object conn = ((global::clojure.lang.IFn)fGetSyncConn).invoke(req);
            // Disposal needs both a truthy connection and a dispose function; either one missing
            // skips only this step.
            if ((conn is bool ? (bool)conn : conn != null) && (dispose is bool ? (bool)dispose : dispose != null)) {
                ((global::clojure.lang.IFn)dispose).invoke(conn);
            }
            // The stop event is dispatched even when no connection was found or disposed.
            onStop.invoke((object)global::clojure.lang.RT.vector(req, effect));
            // Writes nil at the request's db-conn path through :db-tx, passing the reference and
            // not the snapshot. Example: a path [:conns :g1] sends [[:db/assoc-in [:conns :g1]
            // nil]].
            result = global::clojure.lang.RT.conj((global::clojure.lang.IPersistentCollection)result, ((global::clojure.lang.IFn)dbTx).invoke(system, ((global::clojure.lang.IFn)(object)global::SyncConnectionDisposer.BuildDbTxEffectVar.getRawRoot()).invoke((object)null, ((global::clojure.lang.IFn)fReqToDbConnPath).invoke(req))));
        }
        return result;
    }

    public override bool HasArity(int v) {
        if (v != 2) {
            return false;
        }
        return true;
    }
}

namespace nornerio.data_sync {
    /// <summary>
    /// Binds url-keys, the vector both url lookups walk in order.
    /// </summary>
    public static class effect_expr_3 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "url-keys");
            // The order is the precedence: on an effect :server-url wins over :url, which wins
            // over :server/url, and server-url applies the same order to a server map.
            v.bindRoot(global::clojure.lang.RT.vector(global::clojure.lang.Keyword.intern((string)null, "server-url"), global::clojure.lang.Keyword.intern((string)null, "url"), global::clojure.lang.Keyword.intern("server", "url")));
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "doc"), "The keys a server or an effect gives its url under, in order of precedence"}));
        }
    }
    public static class effect_expr_4 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "server-url");
            // server-url takes the key vector as an argument, and SyncRequestBuilder passes the
            // url-keys root on each call.
            v.bindRoot(new global::FirstAvailableServer());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "server"), global::clojure.lang.Symbol.intern((string)null, "url-keys")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The url of a server: its first value under url-keys"}));
        }
    }
    public static class effect_expr_5 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "find-server");
            // SyncRequestBuilder calls find-server through this var only when the effect carries
            // no url of its own.
            v.bindRoot(new global::ServerLookup());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "source"), global::clojure.lang.Symbol.intern((string)null, "effect")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The server a sync source sends an effect to: its fixed :server, else the effect's or the source's :get-server applied to the source's :servers"}));
        }
    }
    public static class effect_expr_6 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "get-encoder");
            // Resolved per op while a request is built, so an unknown encoder name throws only
            // when an op using it is synced.
            v.bindRoot(new global::BodyEncoderResolver());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "encoder")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The body encoder named by encoder (:string by default)"}));
        }
    }
    public static class effect_expr_7 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "get-decoder");
            // Resolved for each of an op's two decoders while a request is built; an unknown name
            // throws at that point, not here.
            v.bindRoot(new global::BodyDecoderResolver());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "decoder")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The body decoder named by decoder (:clojure, EDN, by default)"}));
        }
    }
    public static class effect_expr_8 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "build-db-tx-effect");
            // Used by both executors: with the connection when a sync starts and with nil when it
            // stops.
            v.bindRoot(new global::AssocInDbEffect());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "v"), global::clojure.lang.Symbol.intern((string)null, "path")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The db transaction that puts v at path"}));
        }
    }
    public static class effect_expr_9 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "sync-effect->sync-event");
            // sync-effects->sync-events calls this through its var once per effect, passing the
            // dereferenced state rather than the reference.
            v.bindRoot(new global::SyncRequestBuilder());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "system"), global::clojure.lang.Symbol.intern((string)null, "effect")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "Carries out one :data-sync effect; gives back the db transaction keeping its connection"}));
        }
    }
    public static class effect_expr_10 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "sync-effects->sync-events");
            // The executor derefs its system argument, so callers must pass a reference, not a
            // plain map.
            v.bindRoot(new global::SyncEffectEventMapper());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "system"), global::clojure.lang.Symbol.intern((string)null, "effects")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The :data-sync effect executor: each effect carried out and its connection kept in the db"}));
        }
    }
    public static class effect_expr_11 {
        public static void eval() {
            global::clojure.lang.Var v = global::clojure.lang.RT.@var("nornerio.data-sync.effect", "stop-sync-effects");
            // Also derefs its system argument and passes the reference on to :db-tx, like the
            // :data-sync executor.
            v.bindRoot(new global::SyncConnectionDisposer());
            v.setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[]{global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[]{(global::clojure.lang.APersistentVector)global::clojure.lang.RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "system"), global::clojure.lang.Symbol.intern((string)null, "effects")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "The :stop-data-sync effect executor: each effect's connection disposed and forgotten"}));
        }
    }
}
#pragma warning restore 1591
