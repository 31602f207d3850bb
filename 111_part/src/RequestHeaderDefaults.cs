using clojure.lang;

/// <summary>
/// Caches the keywords and vars used to build default request headers and transport options; it
/// accepts exactly two arguments. The EDN keyword is namespaced, so it is interned with the
/// "application" namespace and "edn" name rather than as a plain keyword.
/// </summary>
public class RequestHeaderDefaults : AFunction
{
    internal static Keyword SseKeyword;
    internal static Keyword WebsocketKeyword;
    internal static Keyword ApiKeyword;
    internal static Keyword MethodKeyword;
    internal static Keyword AsKeyword;
    internal static Keyword StringKeyword;
    internal static Keyword ContentTypeKeyword;
    internal static Keyword HttpKeyword;
    internal static Keyword PostKeyword;
    internal static Keyword NetworkKeyword;
    internal static Keyword ConnIdKeyword;
    internal static Keyword EdnMimeKeyword;
    internal static Keyword AcceptKeyword;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    internal static Var MergeVar;

    static RequestHeaderDefaults()
    {
        SseKeyword = Keyword.intern(null, "sse");
        WebsocketKeyword = Keyword.intern(null, "websocket");
        ApiKeyword = Keyword.intern(null, "api");
        MethodKeyword = Keyword.intern(null, "method");
        AsKeyword = Keyword.intern(null, "as");
        StringKeyword = Keyword.intern(null, "string");
        ContentTypeKeyword = Keyword.intern(null, "content-type");
        HttpKeyword = Keyword.intern(null, "http");
        PostKeyword = Keyword.intern(null, "post");
        NetworkKeyword = Keyword.intern(null, "network");
        ConnIdKeyword = Keyword.intern(null, "conn-id");
        EdnMimeKeyword = Keyword.intern("application", "edn");
        AcceptKeyword = Keyword.intern(null, "accept");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }

    /// <summary>
    /// The request an op starts from: EDN posted and read back as a string over the op's :network
    /// (the source's when the op names none, :http when neither does). An :sse stream is opened
    /// with a GET; a :websocket request keeps the connection id it goes over (the op's, else the
    /// source's); :api names the op's path under the server url.
    /// </summary>
    public override object invoke(object source, object op)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(source);
        var src = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)source)) : source;
        var opIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(op);
        var opConf = (opIsSeq is bool ? (bool)opIsSeq : opIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)op)) : op;
        var network = RT.get(opConf, NetworkKeyword, RT.get(src, NetworkKeyword, HttpKeyword));
        var template = RT.mapUniqueKeys(NetworkKeyword, network, MethodKeyword, PostKeyword, ContentTypeKeyword, EdnMimeKeyword, AcceptKeyword, EdnMimeKeyword, AsKeyword, StringKeyword);
        object extra = null;
        if (network == (object)SseKeyword)
            extra = RT.mapUniqueKeys(MethodKeyword, Keyword.intern(null, "get"));
        else if (network == (object)WebsocketKeyword)
            extra = RT.mapUniqueKeys(ConnIdKeyword, RT.get(opConf, ConnIdKeyword, RT.get(src, ConnIdKeyword)));
        var api = RT.get(opConf, ApiKeyword);
        return ((IFn)MergeVar.getRawRoot()).invoke(template, extra, (api is bool ? (bool)api : api != null) ? RT.mapUniqueKeys(ApiKeyword, api) : null);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
