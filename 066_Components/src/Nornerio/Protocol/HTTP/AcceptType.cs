using System;
using System.Collections.Generic;

namespace Nornerio.Protocol.HTTP
{
    /// <summary>
    /// The body format a request asks the server to answer in.
    /// </summary>
    public enum AcceptType
    {
        Json,
        Edn,
        /// <summary>
        /// The local Clojure prop service; it answers in EDN.
        /// </summary>
        Clojure = Edn,
        /// <summary>
        /// JSON keyed for the C# data classes.
        /// </summary>
        CsDto = Json,
    }

    public static class AcceptTypeExt
    {
        public static string ToMimeType(this AcceptType type)
        {
            switch (type)
            {
                case AcceptType.Json:
                    return "application/json";
                case AcceptType.Edn:
                    return "application/edn";
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static KeyValuePair<string, string> ToHeaderKeyValue(this AcceptType type)
        {
            return new KeyValuePair<string, string>("Accept", type.ToMimeType());
        }
    }
}
