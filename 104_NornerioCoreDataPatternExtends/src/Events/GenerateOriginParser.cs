/*
 * Picks the concrete IGenerateOrigin type for a JSON node through IdMapperHub and parses into it,
 * falling back to DefaultGenerateOrigin when no mapping is found.
 */
using Nornerio.CoreData.Events.Extends;
using LitJson;

namespace Nornerio.CoreData.Pattern.Extends.Events
{
    public static class GenerateOriginParser
    {
        public static IGenerateOrigin ParseJson(IJsonParser parser, JsonData jsonData)
        {
            if (IdMapperHub.Instance.TryGetTypeFromInterface(jsonData, typeof(IGenerateOrigin), out var type))
            {
                // The as-cast yields null if the parsed object does not implement IGenerateOrigin.
                return parser.ParseWithType(jsonData, type) as IGenerateOrigin;
            }
            return parser.ParseWithType(jsonData, typeof(DefaultGenerateOrigin)) as IGenerateOrigin;
        }
    }
}
