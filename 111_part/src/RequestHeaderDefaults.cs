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

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
