/*
 * Extension helpers that convert request-map values into BestHTTP method enums and into
 * Content-Type/Accept header strings, and throw on anything they do not recognise.
 */
using System;
using BestHTTP;
using BestHTTP.WebSocket;
using clojure.lang;
using Nornerio.ClojureTool;
using static Components.ServerEvent.WebSocket.ConnWatcher;

namespace Components.NetworkDelegate
{
    public static class NetworkBridge
    {
        public static HTTPMethods ToMethod(this Keyword keyword)
        {
            if (keyword == Clj.Keyword("post")) return HTTPMethods.Post;
            if (keyword == Clj.Keyword("get")) return HTTPMethods.Get;
            if (keyword == Clj.Keyword("put")) return HTTPMethods.Put;
            if (keyword == Clj.Keyword("delete")) return HTTPMethods.Delete;
            throw new ArgumentOutOfRangeException(nameof(keyword), $"Not support {keyword} for HTTPMethods");
        }

        public static string ToContentAndAcceptType(this object type)
        {
            // A string passes through unchanged and a keyword becomes application/<name>, so :edn
            // gives application/edn; null or any other type throws.
            if (type is string s) return s;
            if (type is Keyword kw)
                return $"application/{kw.Name}";
            throw new ArgumentOutOfRangeException(nameof(type), $"Not support {type} for ContentType/Accept");
        }
    }
}
