// Not of the engine: the one setting that points the stand-ins' transports (Best HTTP, UnityWebRequest) at the server
// stand-in, stubs/Server. With STANDIN_SERVER=http://127.0.0.1:PORT set, every HTTP(S) and WebSocket request they make
// goes to that base with its path and query, IP-literal and loopback hosts included, and the original host travels in
// the X-Original-Host header (the scheme in X-Forwarded-Proto), which the stand-in routes by. Unset, nothing changes.
using System;

namespace StandIn
{
    public static class ServerSetting
    {
        public const string Variable = "STANDIN_SERVER";
        public const string HostHeader = "X-Original-Host";
        public const string ProtoHeader = "X-Forwarded-Proto";

        /// <summary>The stand-in's base (scheme, host and port), or null when the setting is unset.</summary>
        public static Uri Base
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(Variable);
                return string.IsNullOrWhiteSpace(value) ? null : new Uri(value.Trim());
            }
        }

        /// <summary>The address a request to <paramref name="uri"/> is sent to: the stand-in's, when the setting is set.</summary>
        public static Uri Rewrite(Uri uri)
        {
            var root = Base;
            if (root == null || uri == null || !uri.IsAbsoluteUri) return uri;
            string scheme = uri.Scheme;
            if (scheme != "http" && scheme != "https" && scheme != "ws" && scheme != "wss") return uri;
            var target = scheme.StartsWith("ws") ? (root.Scheme == "https" ? "wss" : "ws") : root.Scheme;
            return new Uri(target + "://" + root.Authority + uri.PathAndQuery);
        }
    }
}
