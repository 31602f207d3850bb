/*
 * Maps the body format to the HTTP Content-Type header pair it stands for.
 */
using System;
using System.Collections.Generic;

namespace Nornerio.Protocol.HTTP
{
    /// <summary>
    /// The format of a request body.
    /// </summary>
    public enum ContentType
    {
        ApplicationEdnFormatDatalog,
    }

    public static class ContentTypeExt
    {
        /// <summary>
        /// Only ApplicationEdnFormatDatalog has a case; any other value throws
        /// ArgumentOutOfRangeException, so each new member needs its own case here.
        /// </summary>
        public static KeyValuePair<string, string> ToHeaderKeyValue(this ContentType type)
        {
            switch (type)
            {
                case ContentType.ApplicationEdnFormatDatalog:
                    return new KeyValuePair<string, string>("Content-Type", "application/edn;format=datalog");
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
