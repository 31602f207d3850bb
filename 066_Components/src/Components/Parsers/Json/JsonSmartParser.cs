using System;
using System.Reflection;
using LitJson;
using Nornerio.Bamboo.Parsers.JsonParser;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends.Events;
using Nornerio.CoreData.Pattern.Extends.Hyperlink;
using Nornerio.CoreData.Pattern.Extends.StoredItem;

namespace Components.Parsers.Json
{
    /// <summary>
    /// The app's one shared JSON parser, with the custom parsers registered on it, and the enum
    /// conversions keyed the same way ([CommField] key, else the member name).
    /// </summary>
    public static class JsonSmartParser
    {
        public static readonly Parser Parser = new Parser();

        static JsonSmartParser()
        {
            // The interfaces the server's data carries, each read as the type its id field names.
            RegisterCustomParser<Nornerio.CoreData.Events.IServerEvent>(ServerEventParser.ParseJson);
            RegisterCustomParser<Nornerio.CoreData.Events.IServerEventButtonAppearance>(ServerEventButtonAppearanceParser.ParseJson);
            RegisterCustomParser<Nornerio.CoreData.Events.Extends.IGenerateOrigin>(GenerateOriginParser.ParseJson);
            RegisterCustomParser<Nornerio.CoreData.Hyperlink.IHyperlink>(HyperlinkParser.ParseJson);
            RegisterCustomParser<Nornerio.CoreData.StoredItem.UserItemSeed.IUserItemSeed>(StoredItemPattern.ParseJson);
        }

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
