/*
 * Adds the :http case to the execute-sync-req multimethod. The handler passes the request to the
 * :http-delegate found in the context, along with two callbacks that turn a response or an
 * exception into a sync result map. The success callback runs the response through data->result
 * with the result decoder. The failure callback maps the exception through exp->data and then
 * through data->result with the error decoder. Both callbacks end by calling the caller's function
 * e. The handler reads the roots of these two helper vars on each call, so they must be bound
 * before any request is handled.
 */
using System;
using System.Dynamic;
using clojure.lang;
/// <summary>
/// Turns a failed request's exception into a map. An ex-info thrown with {:status 500 :body "x"}
/// gives back that map, and a plain exception with no ex-data gives {:exception e}.
/// </summary>
public class ExceptionDataFunction : AFunction {
  internal static Keyword exceptionKey;
  internal static Var exDataVar;
  static ExceptionDataFunction(){
    exceptionKey = Keyword.intern(null, "exception");
    exDataVar = RT.var("clojure.core", "ex-data");
  }
  public override Object invoke(Object e){
    Object data = ((IFn)(exDataVar.getRawRoot())).invoke(e);
    // Clojure truthiness applies here: only null and false fall back to wrapping the exception, so
    // an empty ex-data map is returned as it is.
    return (data is bool ? (bool)data : data != null) ? data : (APersistentMap)RT.mapUniqueKeys(new Object[]{exceptionKey, e});
  }
  public override bool HasArity(int arity){
    return arity == 1;
  }
}
/// <summary>
/// Builds {:sync-result :sync-data :http-response} from a response, where e is the decoder applied
/// to the body. For example, {:status 200 :body b} gives :sync-result true and :sync-data (e b). A
/// 404 or a missing :status gives false, and the decoder still runs on the body, which is nil if
/// absent.
/// </summary>
public class SyncResultBuilder : AFunction {
  internal static Keyword httpResponseKey;
  internal static Keyword syncDataKey;
  internal static Keyword syncResultKey;
  internal static Keyword statusKey;
  internal static Keyword bodyKey;
  internal static Var equalsVar;
  internal static Var isSeqVar;
  internal static Var seqVar;
  static SyncResultBuilder(){
    httpResponseKey = Keyword.intern(null, "http-response");
    syncDataKey = Keyword.intern(null, "sync-data");
    syncResultKey = Keyword.intern(null, "sync-result");
    statusKey = Keyword.intern(null, "status");
    bodyKey = Keyword.intern(null, "body");
    equalsVar = RT.var("clojure.core", "=");
    isSeqVar = RT.var("clojure.core", "seq?");
    seqVar = RT.var("clojure.core", "seq");
  }
  public APersistentMap invokeTyped(Object e, Object response){
    Object responseArg = response;
    Object isSeq = ((IFn)(isSeqVar.getRawRoot())).invoke(responseArg);
    // A seq response of key/value pairs is folded into a hash map so :status and :body can be
    // read, and an empty seq becomes an empty map. A map is used unchanged, and this map, not the
    // raw seq, is what is kept as :http-response.
    Object responseMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(seqVar.getRawRoot())).invoke((ISeq)responseArg)) : responseArg;
    Object httpResponse = responseMap;
    Object status = RT.get(responseMap, statusKey);
    Object body = RT.get(responseMap, bodyKey);
    // Status is compared with Clojure =, so a string "200" gives false.
    return (APersistentMap)RT.mapUniqueKeys(new Object[]{syncResultKey, ((IFn)(equalsVar.getRawRoot())).invoke(200L, status), syncDataKey, ((IFn)e).invoke(body), httpResponseKey, httpResponse});
  }
  public override Object invoke(Object e, Object response){
    return invokeTyped(e, response);
  }
  public override bool HasArity(int arity){
    return arity == 2;
  }
}
/// <summary>
/// Handles one :http sync request. It reads the decoders from the request and the delegate from the
/// context, and returns whatever the delegate returns.
/// </summary>
public class HttpSyncRequestHandler : AFunction {
  internal static Keyword resultDecoderKey;
  internal static Keyword httpDelegateKey;
  internal static Keyword errorDecoderKey;
  internal static Keyword asyncKey;
  internal static Var identityVar;
  internal static Var isSeqVar;
  internal static Var partialVar;
  internal static Var compVar;
  internal static Var exInfoVar;
  internal static Var dataToResultVar;
  internal static Var assocVar;
  internal static Var seqVar;
  internal static Var expToDataVar;
  static HttpSyncRequestHandler(){
    resultDecoderKey = Keyword.intern(null, "result-decoder");
    httpDelegateKey = Keyword.intern(null, "http-delegate");
    errorDecoderKey = Keyword.intern(null, "error-decoder");
    asyncKey = Keyword.intern(null, "async?");
    identityVar = RT.var("clojure.core", "identity");
    isSeqVar = RT.var("clojure.core", "seq?");
    partialVar = RT.var("clojure.core", "partial");
    compVar = RT.var("clojure.core", "comp");
    exInfoVar = RT.var("clojure.core", "ex-info");
    // The var is looked up by name here but dereferenced on each call, so the handler uses
    // whatever data->result is bound to when a request runs.
    dataToResultVar = RT.var("nornerio.data-sync.effect.protocol.http", "data->result");
    assocVar = RT.var("clojure.core", "assoc");
    seqVar = RT.var("clojure.core", "seq");
    expToDataVar = RT.var("nornerio.data-sync.effect.protocol.http", "exp->data");
  }
  public override Object invoke(Object request, Object context, Object e){
    Object requestArg = request;
    Object requestIsSeq = ((IFn)(isSeqVar.getRawRoot())).invoke(requestArg);
    // Request and context may each be a map or a seq of key/value pairs, and seqs become hash maps
    // before any lookup.
    Object requestMap = (requestIsSeq is bool ? (bool)requestIsSeq : requestIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(seqVar.getRawRoot())).invoke((ISeq)requestArg)) : requestArg;
    Object req = requestMap;
    // A missing decoder defaults to identity, so the body reaches :sync-data undecoded.
    Object resultDecoder = RT.get(requestMap, resultDecoderKey, identityVar.getRawRoot());
    Object errorDecoder = RT.get(requestMap, errorDecoderKey, identityVar.getRawRoot());
    Object contextArg = context;
    Object contextIsSeq = ((IFn)(isSeqVar.getRawRoot())).invoke(contextArg);
    Object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(seqVar.getRawRoot())).invoke((ISeq)contextArg)) : contextArg;
    Object httpDelegate = RT.get(contextMap, httpDelegateKey);
    // Without a truthy :http-delegate, the call fails with an ex-info carrying empty data, before
    // any callback is built.
    if(!(httpDelegate is bool ? (bool)httpDelegate : httpDelegate != null)){
      throw (Exception)((IFn)(exInfoVar.getRawRoot())).invoke("http-delegate is not in context", PersistentArrayMap.EMPTY);
    }
    // The delegate gets three arguments: the request with :async? true (its decoder entries
    // included), e composed over data->result for a response, and e composed over data->result
    // over exp->data for an exception. For a plain exception ex, the failure path yields
    // {:sync-result false :sync-data (errorDecoder nil) :http-response {:exception ex}}.
    return ((IFn)httpDelegate).invoke(((IFn)(assocVar.getRawRoot())).invoke(req, asyncKey, Magic.Constants.True),((IFn)(compVar.getRawRoot())).invoke(e,((IFn)(partialVar.getRawRoot())).invoke(dataToResultVar.getRawRoot(),resultDecoder)),((IFn)(compVar.getRawRoot())).invoke(e,((IFn)(partialVar.getRawRoot())).invoke(dataToResultVar.getRawRoot(),errorDecoder),expToDataVar.getRawRoot()));
  }
  public override bool HasArity(int arity){
    return arity == 3;
  }
}
namespace nornerio.data_sync.effect.protocol {
  public static class http_expr_0{
    public static void eval(){
      Var v = RT.var("nornerio.data-sync.effect.protocol.http", "exp->data");
      v.bindRoot(new ExceptionDataFunction());
      v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "e")})}), Keyword.intern(null, "doc"), "The data of a failed request: the exception's ex-data, else {:exception e}"}));
    }
  }
  public static class http_expr_1{
    public static void eval(){
      Var v = RT.var("nornerio.data-sync.effect.protocol.http", "data->result");
      v.bindRoot(new SyncResultBuilder());
      v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "decoder"), (APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "keys"), RT.vector(new Object[]{Symbol.intern(null, "status"), Symbol.intern(null, "body")}), Keyword.intern(null, "as"), Symbol.intern(null, "http-response")})})}), Keyword.intern(null, "doc"), "The sync result of an http response: :sync-result true for status 200, the decoded body as :sync-data"}));
    }
  }
  public static class http_expr_2{
    public static void Evaluate(){
      // The cast requires the root of execute-sync-req to already be a MultiFn, so the protocol
      // namespace has to be loaded before this runs.
      var executeSyncReq = ((MultiFn)(RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req").getRawRoot()));
      executeSyncReq.addMethod(RT.keyword(null, "http"), new HttpSyncRequestHandler());
    }
  }
}
