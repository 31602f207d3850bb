/*
 * Holds the constants and helpers for the channel between native code and an H5 mini game page.
 * IsBridgeUrl recognizes navigation URLs in the custom scheme so a caller can intercept them. The
 * Build methods produce JavaScript snippets to evaluate in the page: BuildHostContextScript
 * publishes a nonce and a per-seed price map as window globals and hands them to the page's bridge
 * object, and BuildResolveUsePropScript answers a pending use-prop request by its request id.
 * String values spliced into the script go through ToJsString, so quotes, backslashes and line
 * breaks in a value cannot end the literal early.
 */
using System;
using System.Text;

namespace Components.H5MiniGame
{
    internal static class H5MiniGameBridge
    {
        public const string Scheme = "h5minigame";
        public const string ClosePath = "close";
        public const string ReadyPath = "ready";
        public const string UsePropPath = "use-prop";
        public const string ArgSeedId = "seedId";
        public const string ArgReqId = "reqId";
        public const string ArgNonce = "nonce";
        public const string JavaScriptBridgeName = "H5MiniGamePropBridge";
        public const string NativeUsePropFunction = "__H5MiniGameNativeUseProp";
        public const string NativeCloseFunction = "__H5MiniGameNativeClose";
        public const string NativeReadyFunction = "__H5MiniGameNativeReady";

        public static bool IsBridgeUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return false;
            }

            return string.Equals(uri.Scheme, Scheme, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Emits three parts in order: the host flag, the context object {nonce, props}, and a
        /// guarded call to _setHostContext. When the page has not defined the bridge object or that
        /// method, the guard skips the call, but the two globals are still assigned. For example,
        /// nonce "n1" with no props yields __H5_MINI_GAME_CONTEXT__={nonce:"n1",props:{}}.
        /// </summary>
        public static string BuildHostContextScript(string nonce, H5MiniGameHostPropInfo[] props)
        {
            var js = new StringBuilder();
            js.Append("window.__H5_MINI_GAME_HOST__=true;");
            js.Append("window.__H5_MINI_GAME_CONTEXT__={nonce:");
            js.Append(ToJsString(nonce));
            js.Append(",props:");
            AppendPropInfoMap(js, props);
            js.Append("};");
            js.Append("if(window.");
            js.Append(JavaScriptBridgeName);
            js.Append("&&window.");
            js.Append(JavaScriptBridgeName);
            js.Append("._setHostContext){window.");
            js.Append(JavaScriptBridgeName);
            js.Append("._setHostContext(window.__H5_MINI_GAME_CONTEXT__);}");
            return js.ToString();
        }

        /// <summary>
        /// Writes a JS object literal keyed by SeedId. Entries that are null or have an empty
        /// SeedId are skipped, and the first flag puts commas only between written entries, so
        /// skipped items never leave a stray comma. A null array yields {}.
        /// </summary>
        private static void AppendPropInfoMap(StringBuilder js, H5MiniGameHostPropInfo[] props)
        {
            js.Append("{");
            bool first = true;
            if (props != null)
            {
                for (var i = 0; i < props.Length; i++)
                {
                    var info = props[i];
                    if (info == null || string.IsNullOrEmpty(info.SeedId))
                    {
                        continue;
                    }

                    if (!first)
                    {
                        js.Append(",");
                    }
                    first = false;

                    js.Append(ToJsString(info.SeedId));
                    js.Append(":{seedId:");
                    js.Append(ToJsString(info.SeedId));
                    js.Append(",price:");
                    // Price is appended directly, without the quoting and escaping that the other
                    // fields get through ToJsString.
                    js.Append(info.Price);
                    js.Append(",priceType:");
                    js.Append(ToJsString(info.PriceType));
                    js.Append(",priceText:");
                    js.Append(ToJsString(info.PriceText));
                    js.Append(",priceLabel:");
                    js.Append(ToJsString(info.PriceLabel));
                    js.Append("}");
                }
            }

            js.Append("}");
        }

        /// <summary>
        /// Builds a guarded call to _resolveUseProp(reqId, {ok, reason}), and reason is added only
        /// when it is non-empty. For example, reqId "7", ok true and reason null produce
        /// _resolveUseProp("7",{ok:true}).
        /// </summary>
        public static string BuildResolveUsePropScript(string reqId, bool ok, string reason)
        {
            var js = new StringBuilder();
            js.Append("if(window.");
            js.Append(JavaScriptBridgeName);
            js.Append("&&window.");
            js.Append(JavaScriptBridgeName);
            js.Append("._resolveUseProp){window.");
            js.Append(JavaScriptBridgeName);
            js.Append("._resolveUseProp(");
            js.Append(ToJsString(reqId));
            js.Append(",{ok:");
            js.Append(ok ? "true" : "false");
            if (!string.IsNullOrEmpty(reason))
            {
                js.Append(",reason:");
                js.Append(ToJsString(reason));
            }
            js.Append("});}");
            return js.ToString();
        }

        /// <summary>
        /// Returns a double-quoted JS string literal, or the bare token null for null input so the
        /// page receives null rather than a string. Backslashes are escaped first, because escaping
        /// them later would double the backslashes that the quote and control-character
        /// replacements add. For example, a"b becomes "a\"b".
        /// </summary>
        public static string ToJsString(string value)
        {
            if (value == null)
            {
                return "null";
            }

            string escaped = value
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")
                .Replace("\n", "\\n")
                .Replace("\r", "\\r")
                .Replace("\t", "\\t");
            return "\"" + escaped + "\"";
        }
    }
}
