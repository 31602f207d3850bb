/*
 * Resolves a JSON node to its mapped IServerEventButtonAppearance type through IdMapperHub and
 * parses into it.
 */
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using LitJson;

namespace Nornerio.CoreData.Pattern.Extends.Events
{
    public static class ServerEventButtonAppearanceParser
    {
        public static IServerEventButtonAppearance ParseJson(IJsonParser parser, JsonData jsonData)
        {
            if (IdMapperHub.Instance.TryGetTypeFromInterface(jsonData, typeof(IServerEventButtonAppearance), out var type))
            {
                return parser.ParseWithType(jsonData, type) as IServerEventButtonAppearance;
            }
            // With no mapped type there is no default appearance, so callers must handle a null
            // result.
            return null;
        }
    }
}
