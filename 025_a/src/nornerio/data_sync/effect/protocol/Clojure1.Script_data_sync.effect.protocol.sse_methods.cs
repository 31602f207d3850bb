/*
 * Implements the :sse method of the sync request multimethod. SseSyncRequestHandler turns the
 * request and the context into maps, takes the result decoder and the sse-delegate from them, and
 * gives the delegate the request plus two one-argument callbacks. SyncDataHandler decodes each
 * event and passes f a map with :sync-result true and :sync-data. SyncExceptionHandler passes f
 * :sync-result false, the exception's ex-data and the exception itself. Each class keeps its
 * interned keywords and core Vars in static fields, set once per type.
 */
using clojure.lang;
public class SyncDataHandler : AFunction {
internal static Keyword SyncDataKey;
internal static Keyword SyncResultKey;
/// <summary>
/// Both fields are assigned through an object initializer in SseSyncRequestHandler and must be set
/// before invoke, because invoke casts and calls them directly.
/// </summary>
internal object Request;
internal object Result;

static SyncDataHandler() {
SyncDataKey = Keyword.intern((string) null, "sync-data");
SyncResultKey = Keyword.intern((string) null, "sync-result");
}

public SyncDataHandler() {
}

/// <summary>
/// One event of the stream: Request holds the result decoder, Result the callback the decoded
/// event goes to as a successful sync result.
/// </summary>
public override object invoke(object data) {
return ((IFn)Result).invoke(RT.mapUniqueKeys(SyncResultKey, Magic.Constants.True, SyncDataKey, ((IFn)Request).invoke(data)));
}
/// <summary>
/// Reports only arity 1, matching the single invoke overload this class overrides.
/// </summary>
public override bool HasArity(int am) {
if (am != 1) {
return false;
}
return true;
}

}
public class SyncExceptionHandler : AFunction {
internal static Keyword SyncDataKey;
internal static Keyword SyncResultKey;
internal static Keyword ExceptionKey;
internal static Var ExDataVar;
internal object Error;

static SyncExceptionHandler() {
SyncDataKey = Keyword.intern((string) null, "sync-data");
SyncResultKey = Keyword.intern((string) null, "sync-result");
ExceptionKey = Keyword.intern((string) null, "exception");
ExDataVar = RT.var("clojure.core", "ex-data");
}

public SyncExceptionHandler() {
}

/// <summary>
/// A failure of the stream: Error holds the callback, which gets a failed sync result carrying the
/// exception's data and the exception.
/// </summary>
public override object invoke(object e) {
// ex-data yields nil for exceptions that carry no data, so :sync-data is then nil while :exception
// still holds e.
return ((IFn)Error).invoke(RT.mapUniqueKeys(SyncResultKey, Magic.Constants.False, SyncDataKey, ((IFn)ExDataVar.getRawRoot()).invoke(e), ExceptionKey, e));
}
public override bool HasArity(int am) {
if (am != 1) {
return false;
}
return true;
}

}
public class SseSyncRequestHandler : AFunction {
internal static Keyword ResultDecoderKey;
internal static Keyword StartLineKey;
internal static Keyword SourceSpanKey;
internal static Keyword SyncDataKey;
internal static Keyword EndColumnKey;
internal static Keyword SseDelegateKey;
internal static Keyword ColumnKey;
internal static Keyword SyncResultKey;
internal static Keyword LineKey;
internal static Keyword EndLineKey;
internal static Keyword StartColumnKey;
internal static Keyword ExceptionKey;
internal static Var IdentityVar;
internal static Var ExInfoVar;
internal static Var SeqVar;
internal static Var ExDataVar;
internal static Var IsSeqVar;

static SseSyncRequestHandler() {
ResultDecoderKey = Keyword.intern((string) null, "result-decoder");
StartLineKey = Keyword.intern((string) null, "start-line");
SourceSpanKey = Keyword.intern((string) null, "source-span");
SyncDataKey = Keyword.intern((string) null, "sync-data");
EndColumnKey = Keyword.intern((string) null, "end-column");
SseDelegateKey = Keyword.intern((string) null, "sse-delegate");
ColumnKey = Keyword.intern((string) null, "column");
SyncResultKey = Keyword.intern((string) null, "sync-result");
LineKey = Keyword.intern((string) null, "line");
EndLineKey = Keyword.intern((string) null, "end-line");
StartColumnKey = Keyword.intern((string) null, "start-column");
ExceptionKey = Keyword.intern((string) null, "exception");
IdentityVar = RT.var("clojure.core", "identity");
ExInfoVar = RT.var("clojure.core", "ex-info");
SeqVar = RT.var("clojure.core", "seq");
ExDataVar = RT.var("clojure.core", "ex-data");
IsSeqVar = RT.var("clojure.core", "seq?");
}

public SseSyncRequestHandler() {
}

public override object invoke(object request, object context, object f) {
object reqIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(request);
// A seq request such as (:result-decoder d :url u) is read as alternating keys and values and
// becomes {:result-decoder d, :url u}, while a map passes through unchanged. A non-bool test
// result counts as true when it is non-null, as in Clojure.
object req = (reqIsSeq is bool ? (bool)reqIsSeq : reqIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)request)) : request;
// Without :result-decoder, identity is used, so events reach f undecoded.
object resultDecoder = RT.get(req, ResultDecoderKey, IdentityVar.getRawRoot());
object ctxIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(context);
// The context gets the same seq-to-map treatment as the request.
object ctx = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
object sseDelegate = RT.get(ctx, SseDelegateKey);
// A missing, nil or false delegate raises ex-info with empty data before any callback is built.
if (!(sseDelegate is bool ? (bool)sseDelegate : sseDelegate != null)) {
throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("sse-delegate is not in context", PersistentArrayMap.EMPTY);
}
// The delegate opens the stream and gives back its handle; each event and each failure reach f
// as a sync result.
return ((IFn)sseDelegate).invoke(req, new SyncDataHandler() { Request = resultDecoder, Result = f }, new SyncExceptionHandler() { Error = f });
}
/// <summary>
/// Reports only arity 3: request, context and the callback f.
/// </summary>
public override bool HasArity(int am) {
if (am != 3) {
return false;
}
return true;
}

}
namespace nornerio.data_sync.effect.protocol
{
public static class sse_expr_0
{
/// <summary>
/// The Var is resolved when this runs, so it must already hold a MultiFn. Initialize runs the
/// namespace setup before this call. addMethod stores the handler under the :sse dispatch value.
/// </summary>
public static void eval()
{
((MultiFn)RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req").getRawRoot()).addMethod(Keyword.intern((string) null, "sse"), new SseSyncRequestHandler());
}

}
}
