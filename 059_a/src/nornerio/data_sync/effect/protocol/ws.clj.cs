/*
 * Defines ex-message and adds a :websocket method to the execute-sync-req multimethod, which turns
 * a sync request into one call on a websocket delegate with two callbacks. ws_expr_0 binds
 * ex-message's root and metadata, and ws_expr_1 registers WebsocketSyncRequestMethod. The method
 * builds a SyncRequestFn for messages and an ExceptionInfoMessageFn for failures, and both share
 * the caller's f, so f gets a map whose :sync-result is true or false. ExceptionInfoMessageFn
 * reads ex-message through its var at call time, so ws_expr_0 must run before any failure is
 * reported. MarkLibLoaded records the namespace in *loaded-libs* and uses commute, so it needs a
 * running transaction.
 */
using System;
using clojure.lang;

namespace nornerio.data_sync.effect.protocol {
    public static class ws_expr_0 {
        public static void eval() {
            // RT.var interns the var, creating it when absent, so this works on first load.
            Var v = RT.var("nornerio.data-sync.effect.protocol.ws", "ex-message");
            v.bindRoot(new ExceptionMessageGetter());
            // Gives the var :arglists ([ex]) and a :doc string, as a defn would.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "ex")})}), Keyword.intern(null, "doc"), "The message of an exception, nil for anything else"}));
        }
    }
    public static class ws_expr_1 {
        /// <summary>
        /// The root of execute-sync-req must already hold a MultiFn, which requires the protocol
        /// namespace to be loaded first, as RequireLibs does; otherwise the cast throws. A later
        /// :websocket method would replace this one.
        /// </summary>
        public static void Evaluate() {
            ((MultiFn)RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req").getRawRoot()).addMethod(Keyword.intern(null, "websocket"), new WebsocketSyncRequestMethod());
        }
    }
}

/// <summary>
/// Adds the ws namespace symbol to *loaded-libs* with commute and conj; commute needs a running
/// transaction, hence the call through LockingTransaction.runInTransaction.
/// </summary>
public class MarkLibLoaded : AFunction {
    public MarkLibLoaded() { }

    public override bool HasArity(int count) {
        return count == 0;
    }

    internal static readonly Var DerefVar = RT.var("clojure.core", "deref");
    internal static readonly Var CommuteVar = RT.var("clojure.core", "commute");
    internal static readonly Var ConjVar = RT.var("clojure.core", "conj");

    public override object invoke() {
        // Dereferencing the var yields its value, the ref that commute updates by conj-ing the
        // symbol onto it.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.effect.protocol.ws"));
    }
}

/// <summary>
/// Root of ex-message: returns Message for any System.Exception, subclasses included, and null for
/// every other value, null itself included.
/// </summary>
public class ExceptionMessageGetter : AFunction {
    internal static readonly Var InstanceVar = RT.var("clojure.core", "instance?");

    public ExceptionMessageGetter() { }

    public override bool HasArity(int count) {
        return count == 1;
    }

    public override object invoke(object arg) {
        // For example, an InvalidOperationException("closed") gives "closed", while a string
        // argument gives null.
        if (!(arg is Exception ex))
            return null;
        return ex.Message;
    }
}

/// <summary>
/// Success callback for the websocket delegate; both fields must be set before invoke, because
/// invoke casts them to IFn.
/// </summary>
public class SyncRequestFn : AFunction {
    public SyncRequestFn() { }

    public override bool HasArity(int count) {
        return count == 0 || count == 1;
    }

    /// <summary>
    /// SyncData holds the result decoder and SyncResult the callback: a send completes with no
    /// argument, an open connection's message comes with one.
    /// </summary>
    public override object invoke() {
        // A completed send gives f {:sync-result true} with no :sync-data key.
        return ((IFn)SyncResult).invoke(RT.mapUniqueKeys(SyncResultKey, Magic.Constants.True));
    }
    public override object invoke(object data) {
        // The message first passes through SyncData, so with the default identity decoder a
        // message 42 reaches f as {:sync-result true, :sync-data 42}.
        return ((IFn)SyncResult).invoke(RT.mapUniqueKeys(SyncResultKey, Magic.Constants.True, SyncDataKey, ((IFn)SyncData).invoke(data)));
    }
    internal static readonly Keyword SyncDataKey = Keyword.intern(null, "sync-data");
    internal static readonly Keyword SyncResultKey = Keyword.intern(null, "sync-result");
    /// <summary>
    /// The request's :result-decoder, or clojure.core/identity when the request has none.
    /// </summary>
    internal object SyncData;
    /// <summary>
    /// The execute-sync-req callback f, shared with the ExceptionInfoMessageFn built alongside.
    /// </summary>
    internal object SyncResult;
}

/// <summary>
/// Failure callback that reports an error to Target with :sync-result false.
/// </summary>
public class ExceptionInfoMessageFn : AFunction {
    public ExceptionInfoMessageFn() { }

    public override bool HasArity(int count) {
        return count == 1;
    }

    public override object invoke(object e) {
        // For a plain Exception("timeout"), f gets {:sync-result false, :sync-data {:ex-class
        // Exception, :ex-message "timeout", :ex-data nil}}; ex-data is non-nil only for exceptions
        // that carry data, and ex-message gives nil for non-exceptions.
        return ((IFn)Target).invoke(RT.mapUniqueKeys(SyncResultKey, Magic.Constants.False, SyncDataKey, RT.mapUniqueKeys(ExClassKey, ((IFn)ClassVar.getRawRoot()).invoke(e), ExMessageKey, ((IFn)ExMessageVar.getRawRoot()).invoke(e), ExDataKey, ((IFn)ExDataVar.getRawRoot()).invoke(e))));
    }
    internal static readonly Keyword ExClassKey = Keyword.intern(null, "ex-class");
    internal static readonly Keyword SyncDataKey = Keyword.intern(null, "sync-data");
    internal static readonly Keyword ExMessageKey = Keyword.intern(null, "ex-message");
    internal static readonly Keyword SyncResultKey = Keyword.intern(null, "sync-result");
    internal static readonly Keyword ExDataKey = Keyword.intern(null, "ex-data");
    internal static readonly Var ClassVar = RT.var("clojure.core", "class");
    internal static readonly Var ExDataVar = RT.var("clojure.core", "ex-data");
    internal static readonly Var ExMessageVar = RT.var("nornerio.data-sync.effect.protocol.ws", "ex-message");
    /// <summary>
    /// The same f that the paired SyncRequestFn calls.
    /// </summary>
    internal object Target;
}

/// <summary>
/// Registered under :websocket by ws_expr_1 and takes exactly request, context and the callback f.
/// </summary>
public class WebsocketSyncRequestMethod : AFunction {
    public WebsocketSyncRequestMethod() { }

    public override bool HasArity(int count) {
        return count == 3;
    }

    /// <summary>
    /// Opens or sends over the request's connection (the one f-get-sync-conn finds for it) with the
    /// websocket delegate its :network/op names; messages and failures reach f as sync results,
    /// and the connection the delegate gives back is returned.
    /// </summary>
    public override object invoke(object request, object context, object f) {
        object reqIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(request);
        // A request given as a seq, such as (:network/op :send), is built into a hash map of
        // alternating keys and values; a map, vector or nil is used as is.
        object req = (reqIsSeq is bool ? (bool)reqIsSeq : reqIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)request)) : request;
        // When :result-decoder is missing, identity is used and messages reach f undecoded.
        object resultDecoder = RT.get(req, ResultDecoderKey, IdentityVar.getRawRoot());
        object op = RT.get(req, OpKey);
        object ctxIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(context);
        // The context gets the same seq-to-map treatment as the request.
        object ctx = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
        object fGetSyncConn = RT.get(ctx, GetSyncConnKey);
        object networkDelegate = RT.get(ctx, NetworkDelegateKey);
        // Looks up [:websocket op] in the delegate map, so an op of :send picks the :send entry
        // under :websocket; a missing entry gives nil, which throws when invoked below.
        object wsFn = ((IFn)GetInVar.getRawRoot()).invoke(networkDelegate, RT.vector(WebsocketKey, op));
        // The connection comes from the context's lookup function, called with the normalized
        // request before the delegate runs.
        object conn = ((IFn)fGetSyncConn).invoke(req);
        // The delegate gets the connection, the request and both callbacks, and whatever it
        // returns goes back to the multimethod's caller.
        return ((IFn)wsFn).invoke(conn, req, new SyncRequestFn() { SyncData = resultDecoder, SyncResult = f }, new ExceptionInfoMessageFn() { Target = f });
    }
    internal static readonly Var GetInVar = RT.var("clojure.core", "get-in");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var IdentityVar = RT.var("clojure.core", "identity");
    internal static readonly Var ClassVar = RT.var("clojure.core", "class");
    internal static readonly Var ExDataVar = RT.var("clojure.core", "ex-data");
    internal static readonly Var ExMessageVar = RT.var("nornerio.data-sync.effect.protocol.ws", "ex-message");
    internal static readonly Keyword OpKey = Keyword.intern("network", "op");
    internal static readonly Keyword WebsocketKey = Keyword.intern(null, "websocket");
    internal static readonly Keyword SyncDataKey = Keyword.intern(null, "sync-data");
    internal static readonly Keyword SyncResultKey = Keyword.intern(null, "sync-result");
    internal static readonly Keyword GetSyncConnKey = Keyword.intern(null, "f-get-sync-conn");
    internal static readonly Keyword NetworkDelegateKey = Keyword.intern(null, "network-delegate");
    internal static readonly Keyword ExClassKey = Keyword.intern(null, "ex-class");
    internal static readonly Keyword ExMessageKey = Keyword.intern(null, "ex-message");
    internal static readonly Keyword ExDataKey = Keyword.intern(null, "ex-data");
    internal static readonly Keyword ResultDecoderKey = Keyword.intern(null, "result-decoder");
    internal static readonly Keyword LineKey = Keyword.intern(null, "line");
    internal static readonly Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal static readonly Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal static readonly Keyword ColumnKey = Keyword.intern(null, "column");
    internal static readonly Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal static readonly Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal static readonly Keyword SourceSpanKey = Keyword.intern(null, "source-span");
}
