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
        Clojure,
        CsDto,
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
                case AcceptType.Clojure:
                    return "application/clojure";
                case AcceptType.CsDto:
                    return "application/cs-dto";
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
