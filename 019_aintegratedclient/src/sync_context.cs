/// <summary>
/// Sets up the Clojure namespace nornerio.integrated-client.design.sync-context and defines
/// function objects that work on sync events. Startup.Initialize runs design_expr_14 first: it
/// switches into the namespace, refers clojure.core, requires zalnotia.fun-map with fnk, and adds
/// the namespace to *loaded-libs* inside a transaction. Three further eval steps follow.
/// ErrorTipFormatter turns a sync event into display text, and NetworkErrorClassifier turns one
/// into a network-failure keyword; both accept the event as a map or as a seq of key/value pairs.
/// The binders take a function out of a fun map and partially apply a namespace var to it, and the
/// extractors return that same function in a one-element vector.
/// </summary>
public static class Startup
{
    public static void Initialize()
    {
        // Runs before the other three steps, so the namespace switch, the refers and the
        // registration are all done by the time those steps run.
        nornerio.integrated_client.design_expr_14.eval();
        nornerio.integrated_client.design.sync_context_expr_0.eval();
        nornerio.integrated_client.design.sync_context_expr_1.eval();
        nornerio.integrated_client.design.sync_context_expr_2.eval();
    }
}
/// <summary>
/// Zero-argument function that refers clojure.core and requires zalnotia.fun-map into whatever
/// namespace is current, so it must be invoked after in-ns.
/// </summary>
public class FunMapLoader : clojure.lang.AFunction
{
    internal static clojure.lang.Var ReferFn;
    internal static clojure.lang.Var RequireFn;
    /// <summary>
    /// Looks up the refer and require vars once per type; their roots are read on each invoke, so
    /// the current function is used.
    /// </summary>
    static FunMapLoader()
    {
        ReferFn = clojure.lang.RT.var("clojure.core", "refer");
        RequireFn = clojure.lang.RT.var("clojure.core", "require");
    }
    public FunMapLoader()
    {
    }
    public override object invoke()
    {
        // The empty binding frame is popped in the finally block, so the thread's binding stack
        // stays balanced even when refer or require throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferFn.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Loads zalnotia.fun-map and refers only fnk into the current namespace.
            return ((clojure.lang.IFn)RequireFn.getRawRoot()).invoke(((clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern(null, "zalnotia.fun-map"), clojure.lang.Keyword.intern(null, "refer"), (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { clojure.lang.Symbol.intern(null, "fnk") }) })));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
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
/// <summary>
/// Adds the namespace symbol to the ref held in *loaded-libs*. It uses commute, which needs a
/// running transaction, so the caller wraps it in LockingTransaction.runInTransaction.
/// </summary>
public class SyncContextRegistrar : clojure.lang.AFunction
{
    internal static clojure.lang.Var DerefFn;
    internal static clojure.lang.Var CommuteFn;
    internal static clojure.lang.Var ConjFn;
    static SyncContextRegistrar()
    {
        DerefFn = clojure.lang.RT.var("clojure.core", "deref");
        CommuteFn = clojure.lang.RT.var("clojure.core", "commute");
        ConjFn = clojure.lang.RT.var("clojure.core", "conj");
    }
    public SyncContextRegistrar()
    {
    }
    public override object invoke()
    {
        // Dereferencing the *loaded-libs* var yields the ref, and commute applies conj to that
        // ref's value with the namespace symbol.
        return ((clojure.lang.IFn)CommuteFn.getRawRoot()).invoke(((clojure.lang.IFn)DerefFn.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjFn.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.sync-context"));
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
namespace nornerio.integrated_client
{
    public static class design_expr_14
    {
        public static void eval()
        {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.sync-context"));
            new FunMapLoader().invoke();
            // The two symbols have different names, so this test is always true and the
            // registration always runs.
            if (!clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.sync-context").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                // Gives the commute inside SyncContextRegistrar the transaction it requires.
                clojure.lang.LockingTransaction.runInTransaction(new SyncContextRegistrar());
            }
        }
    }
}
/// <summary>
/// Produces the user-facing error text for a sync event, trying explicit messages first and then
/// building one from the HTTP response.
/// </summary>
public class ErrorTipFormatter : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HttpResponseKey;
    internal static clojure.lang.Keyword ErrorMessageKey;
    internal static clojure.lang.Keyword SyncDataKey;
    internal static clojure.lang.Keyword ErrorMsgKey;
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Keyword ErrorTipKey;
    internal static clojure.lang.Keyword StatusKey;
    internal static clojure.lang.Keyword ExceptionKey;
    internal static clojure.lang.Keyword UnknownExceptionKey;
    internal static clojure.lang.Var StrFn;
    internal static clojure.lang.Var NumberPredicate;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var ExDataFn;
    internal static clojure.lang.Var SeqPredicate;
    internal static clojure.lang.Var NotEqualFn;
    static ErrorTipFormatter()
    {
        HttpResponseKey = clojure.lang.Keyword.intern(null, "http-response");
        ErrorMessageKey = clojure.lang.Keyword.intern("error", "message");
        SyncDataKey = clojure.lang.Keyword.intern(null, "sync-data");
        ErrorMsgKey = clojure.lang.Keyword.intern(null, "error-msg");
        ReasonKey = clojure.lang.Keyword.intern(null, "reason");
        ErrorTipKey = clojure.lang.Keyword.intern(null, "error-tip");
        StatusKey = clojure.lang.Keyword.intern(null, "status");
        ExceptionKey = clojure.lang.Keyword.intern(null, "exception");
        UnknownExceptionKey = clojure.lang.Keyword.intern(null, "unknown-exception");
        StrFn = clojure.lang.RT.var("clojure.core", "str");
        NumberPredicate = clojure.lang.RT.var("clojure.core", "number?");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        ExDataFn = clojure.lang.RT.var("clojure.core", "ex-data");
        SeqPredicate = clojure.lang.RT.var("clojure.core", "seq?");
        NotEqualFn = clojure.lang.RT.var("clojure.core", "not=");
    }
    public ErrorTipFormatter()
    {
    }
    /// <summary>
    /// userMsgFn is the last fallback and is called with the response's exception only when no
    /// reason can be found. Throughout, a test of the form "is bool ? cast : != null" follows
    /// Clojure truthiness, in which only nil and false count as false.
    /// </summary>
    public override object invoke(object userMsgFn, object syncEvent)
    {
        object isEventSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(syncEvent);
        // A seq argument, such as keyword-style pairs, is folded into a hash map; a map or nil is
        // used as is.
        object eventMap = (isEventSeq is bool ? (bool)isEventSeq : isEventSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(syncEvent)) : syncEvent;
        object syncData = clojure.lang.RT.get(eventMap, SyncDataKey);
        object httpResponse = clojure.lang.RT.get(eventMap, HttpResponseKey);
        // Invoking a keyword on nil returns nil, so an event without :sync-data falls through to
        // the HTTP response branch.
        object errorTip = ErrorTipKey.invoke(syncData);
        if (errorTip is bool ? (bool)errorTip : errorTip != null)
        {
            return errorTip;
        }
        // The order is :error-tip, then :error-msg, then :error/message; the first truthy value is
        // returned unchanged and need not be a string.
        object errorMsg = ErrorMsgKey.invoke(syncData);
        if (errorMsg is bool ? (bool)errorMsg : errorMsg != null)
        {
            return errorMsg;
        }
        object errorMessage = ErrorMessageKey.invoke(syncData);
        if (errorMessage is bool ? (bool)errorMessage : errorMessage != null)
        {
            return errorMessage;
        }
        object isResponseSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(httpResponse);
        // The response is normalised in the same way as the event, so a seq of pairs also works
        // here.
        object response = (isResponseSeq is bool ? (bool)isResponseSeq : isResponseSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(httpResponse)) : httpResponse;
        object status = clojure.lang.RT.get(response, StatusKey);
        object reason = clojure.lang.RT.get(response, ReasonKey);
        object exception = clojure.lang.RT.get(response, ExceptionKey);
        object isNumber = ((clojure.lang.IFn)NumberPredicate.getRawRoot()).invoke(status);
        // Only numeric statuses of 500 or more count as server errors. For example, status 503
        // gives the fixed text joined around 503, and a nil status skips this branch because
        // number? is false.
        bool serverError = (isNumber is bool ? (bool)isNumber : isNumber != null) && clojure.lang.Numbers.gte(status, 500L);
        if (serverError)
        {
            return ((clojure.lang.IFn)StrFn.getRawRoot()).invoke("服务器", status, "异常");
        }
        // A status of -1 or nil leaves shownStatus nil, so the prefix falls back to the fixed
        // network text; any other status, for example 404, becomes the prefix.
        object statusKnown = ((clojure.lang.IFn)NotEqualFn.getRawRoot()).invoke(-1L, status);
        object shownStatus = (statusKnown is bool ? (bool)statusKnown : statusKnown != null) ? status : null;
        object prefix = (shownStatus is bool ? (bool)shownStatus : shownStatus != null) ? shownStatus : "网络";
        // The reason :unknown-exception counts as no reason, so the lookup moves on to the
        // exception.
        object reasonKnown = ((clojure.lang.IFn)NotEqualFn.getRawRoot()).invoke(reason, UnknownExceptionKey);
        object detail = (reasonKnown is bool ? (bool)reasonKnown : reasonKnown != null) ? reason : null;
        if (!(detail is bool ? (bool)detail : detail != null))
        {
            // ex-data returns nil for nil and for exceptions that carry no data, which leads to
            // the userMsgFn fallback.
            detail = ReasonKey.invoke(((clojure.lang.IFn)ExDataFn.getRawRoot()).invoke(exception));
            if (!(detail is bool ? (bool)detail : detail != null))
            {
                detail = ((clojure.lang.IFn)userMsgFn).invoke(exception);
            }
        }
        // When no detail is found, suffix stays nil and str renders it as nothing, so the text has
        // no trailing newline. With status 404 and detail "x", the result is 404, the error text,
        // a newline, then x.
        object suffix = (detail is bool ? (bool)detail : detail != null) ? ((clojure.lang.IFn)StrFn.getRawRoot()).invoke("\n", detail) : null;
        return ((clojure.lang.IFn)StrFn.getRawRoot()).invoke(prefix, "错误", suffix);
    }
    /// <summary>
    /// Callable only with two arguments: the message function and the event.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
public class NetworkErrorClassifier : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword HttpResponseKey;
    internal static clojure.lang.Keyword AbortedKey;
    internal static clojure.lang.Keyword SyncResultKey;
    internal static clojure.lang.Keyword RequestTimeoutKey;
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Keyword NetworkExceptionKey;
    internal static clojure.lang.Keyword ConnectionTimeoutKey;
    internal static clojure.lang.Keyword ExceptionKey;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var ExDataFn;
    internal static clojure.lang.Var SeqPredicate;
    static NetworkErrorClassifier()
    {
        HttpResponseKey = clojure.lang.Keyword.intern(null, "http-response");
        AbortedKey = clojure.lang.Keyword.intern(null, "aborted");
        SyncResultKey = clojure.lang.Keyword.intern(null, "sync-result");
        RequestTimeoutKey = clojure.lang.Keyword.intern(null, "request-timeout");
        ReasonKey = clojure.lang.Keyword.intern(null, "reason");
        NetworkExceptionKey = clojure.lang.Keyword.intern(null, "network-exception");
        ConnectionTimeoutKey = clojure.lang.Keyword.intern(null, "connection-timeout");
        ExceptionKey = clojure.lang.Keyword.intern(null, "exception");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        ExDataFn = clojure.lang.RT.var("clojure.core", "ex-data");
        SeqPredicate = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public NetworkErrorClassifier()
    {
    }
    /// <summary>
    /// Classifies a failed sync event: the http response's reason when it is one of the network
    /// failures, else the reason carried in the exception's ex-data, else :network-exception when
    /// f-network-exception? says the exception is a network one; nil for a successful event.
    /// </summary>
    public override object invoke(object fNetworkException, object syncEvent)
    {
        object isEventSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(syncEvent);
        object eventMap = (isEventSeq is bool ? (bool)isEventSeq : isEventSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(syncEvent)) : syncEvent;
        object syncResult = clojure.lang.RT.get(eventMap, SyncResultKey);
        object httpResponse = clojure.lang.RT.get(eventMap, HttpResponseKey);
        // Any truthy :sync-result marks a successful event, and the response is not inspected.
        if (syncResult is bool ? (bool)syncResult : syncResult != null)
        {
            return null;
        }
        object isResponseSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(httpResponse);
        object response = (isResponseSeq is bool ? (bool)isResponseSeq : isResponseSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(httpResponse)) : httpResponse;
        object reason = clojure.lang.RT.get(response, ReasonKey);
        object exception = clojure.lang.RT.get(response, ExceptionKey);
        // The response's own :reason takes priority; the :reason in the exception's ex-data is
        // used only when the response has none.
        object cause = (reason is bool ? (bool)reason : reason != null) ? reason : ReasonKey.invoke(((clojure.lang.IFn)ExDataFn.getRawRoot()).invoke(exception));
        // Any other cause, such as nil or :unknown-exception, is not returned and goes on to the
        // predicate check.
        if (clojure.lang.Util.equiv(cause, AbortedKey) || clojure.lang.Util.equiv(cause, RequestTimeoutKey) || clojure.lang.Util.equiv(cause, ConnectionTimeoutKey) || clojure.lang.Util.equiv(cause, NetworkExceptionKey))
        {
            return cause;
        }
        // The predicate is optional; when it is nil, the event is classified as nil rather than
        // being called.
        object isNetwork = (fNetworkException is bool ? (bool)fNetworkException : fNetworkException != null) ? ((clojure.lang.IFn)fNetworkException).invoke(exception) : null;
        return (isNetwork is bool ? (bool)isNetwork : isNetwork != null) ? NetworkExceptionKey : null;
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
/// Turns a fun map into a one-argument error-tip function by fixing :f-exception-&gt;user-msg as
/// the first argument of the sync-event-&gt;error-tip var's root.
/// </summary>
public class ErrorTipBinder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ExceptionUserMsgKey;
    internal static clojure.lang.Var SyncEventErrorTipFn;
    internal static clojure.lang.Var PartialFn;
    static ErrorTipBinder()
    {
        ExceptionUserMsgKey = clojure.lang.Keyword.intern(null, "f-exception->user-msg");
        SyncEventErrorTipFn = clojure.lang.RT.var("nornerio.integrated-client.design.sync-context", "sync-event->error-tip");
        PartialFn = clojure.lang.RT.var("clojure.core", "partial");
    }
    public ErrorTipBinder()
    {
    }
    /// <summary>
    /// The second argument is ignored; the function is read from funMap only.
    /// </summary>
    public override object invoke(object funMap, object unused)
    {
        object userMsgFn = clojure.lang.RT.get(funMap, ExceptionUserMsgKey);
        // The var root is read on each call, so the partial captures whichever function is bound
        // at that moment. A missing key passes nil as the first argument.
        return ((clojure.lang.IFn)PartialFn.getRawRoot()).invoke(SyncEventErrorTipFn.getRawRoot(), userMsgFn);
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
/// Pulls :f-exception-&gt;user-msg out of an options map, or out of a seq of key/value pairs, and
/// wraps it in a one-element vector.
/// </summary>
public class ExceptionMsgExtractor : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ExceptionUserMsgKey;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var SeqPredicate;
    static ExceptionMsgExtractor()
    {
        ExceptionUserMsgKey = clojure.lang.Keyword.intern(null, "f-exception->user-msg");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicate = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public ExceptionMsgExtractor()
    {
    }
    /// <summary>
    /// Returns the vector typed, so callers of invokeTyped skip a cast; the element is nil when the
    /// key is absent.
    /// </summary>
    public override clojure.lang.APersistentVector invokeTyped(object options)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(options);
        object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(options)) : options;
        object userMsgFn = clojure.lang.RT.get(optionMap, ExceptionUserMsgKey);
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { userMsgFn });
    }
    /// <summary>
    /// The untyped entry point delegates here, so both paths return the same vector.
    /// </summary>
    public override object invoke(object options)
    {
        return invokeTyped(options);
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
/// Turns a fun map into a one-argument classifier by fixing :f-network-exception? as the first
/// argument of the sync-event-&gt;network-error var's root.
/// </summary>
public class NetworkErrorBinder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword NetworkExceptionPredicateKey;
    internal static clojure.lang.Var PartialFn;
    internal static clojure.lang.Var SyncEventNetworkErrorFn;
    static NetworkErrorBinder()
    {
        NetworkExceptionPredicateKey = clojure.lang.Keyword.intern(null, "f-network-exception?");
        PartialFn = clojure.lang.RT.var("clojure.core", "partial");
        SyncEventNetworkErrorFn = clojure.lang.RT.var("nornerio.integrated-client.design.sync-context", "sync-event->network-error");
    }
    public NetworkErrorBinder()
    {
    }
    /// <summary>
    /// Only funMap is read; the second argument is accepted to satisfy the two-argument arity and
    /// is not used.
    /// </summary>
    public override object invoke(object funMap, object unused)
    {
        object networkExceptionFn = clojure.lang.RT.get(funMap, NetworkExceptionPredicateKey);
        // A missing predicate becomes a nil first argument, which NetworkErrorClassifier treats as
        // "no extra check".
        return ((clojure.lang.IFn)PartialFn.getRawRoot()).invoke(SyncEventNetworkErrorFn.getRawRoot(), networkExceptionFn);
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
/// Pulls :f-network-exception? out of options given as a map or as a seq of pairs, returning it in
/// a one-element vector.
/// </summary>
public class NetworkExceptionExtractor : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword NetworkExceptionPredicateKey;
    internal static clojure.lang.Var SeqFn;
    internal static clojure.lang.Var SeqPredicate;
    static NetworkExceptionExtractor()
    {
        NetworkExceptionPredicateKey = clojure.lang.Keyword.intern(null, "f-network-exception?");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredicate = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public NetworkExceptionExtractor()
    {
    }
    /// <summary>
    /// Seq options are converted to a hash map before the lookup; map or nil options are used
    /// directly.
    /// </summary>
    public override clojure.lang.APersistentVector invokeTyped(object options)
    {
        object isSeq = ((clojure.lang.IFn)SeqPredicate.getRawRoot()).invoke(options);
        object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(options)) : options;
        object networkExceptionFn = clojure.lang.RT.get(optionMap, NetworkExceptionPredicateKey);
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { networkExceptionFn });
    }
    /// <summary>
    /// Delegates to invokeTyped so both entry points share the single lookup.
    /// </summary>
    public override object invoke(object options)
    {
        return invokeTyped(options);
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
