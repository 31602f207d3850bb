using clojure.lang;
/// <summary>
/// Takes one argument and keeps the request and result it is built with.
/// </summary>
public class SyncDataHandler : AFunction {
internal static Keyword SyncDataKey;
internal static Keyword SyncResultKey;
internal object Request;
internal object Result;

static SyncDataHandler() {
SyncDataKey = Keyword.intern((string) null, "sync-data");
SyncResultKey = Keyword.intern((string) null, "sync-result");
}

public SyncDataHandler() {
}

public override bool HasArity(int am) {
if (am != 1) {
return false;
}
return true;
}

}
/// <summary>
/// Takes one argument; it uses ex-data to read the sync data, the result and the exception from the
/// error it holds.
/// </summary>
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

public override bool HasArity(int am) {
if (am != 1) {
return false;
}
return true;
}

}
/// <summary>
/// Takes exactly three arguments and carries the keys for the result decoder, the SSE delegate,
/// sync data and result, exceptions and source positions.
/// </summary>
public class SseSyncRequestHandler : AFunction {
internal static Keyword ResultDecoderKey;
/// <summary>
/// The start and end line and column keys describe a source span and can go into ex-info data.
/// </summary>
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

public override bool HasArity(int am) {
if (am != 3) {
return false;
}
return true;
}

}
namespace a.data_sync.effect.protocol
{
public static class sse_expr_0
{
public static void eval()
{
((MultiFn)RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req").getRawRoot()).addMethod(Keyword.intern((string) null, "sse"), new SseSyncRequestHandler());
}

}
}
