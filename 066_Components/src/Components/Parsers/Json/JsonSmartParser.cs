using System;
using System.Reflection;
using LitJson;
using Nornerio.Bamboo.Parsers.JsonParser;
using Nornerio.CoreData.Pattern;

namespace Components.Parsers.Json
{
    /// <summary>
    /// The app's one shared JSON parser, with the custom parsers registered on it, and the enum
    /// conversions keyed the same way ([CommField] key, else the member name).
    /// </summary>
    public static class JsonSmartParser
    {
        public static readonly Parser Parser = new Parser();

        public static T Parse<T>(string json)
        {
            return Parser.Parse<T>(json);
        }

        /// <summary>
        /// Null when the value cannot be written.
        /// </summary>
        public static string ToJson<T>(T value)
        {
            Parser.TryToJson(value, out var json);
            return json;
        }

        public static void RegisterCustomParser<T>(Parser.ParserDelegate<T> parser)
        {
            Parser.RegisterCustomParser(parser);
        }

        public static string EnumToJsonString(this Enum value)
        {
            var comm = value.GetType().GetField(value.ToString())?.GetCustomAttribute<CommFieldAttribute>();
            return comm != null ? comm.GetBindName() : value.ToString();
        }

        public static bool TryStringToEnum<T>(string str, out T ret) where T : struct, Enum
        {
            return Parser.TryParse(new JsonData(str), out ret);
        }
    }
}
