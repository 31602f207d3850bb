/*
 * Resolves a JSON node's concrete IServerEvent type through IdMapperHub and parses into it, using
 * ServerEventData when no mapping matches.
 */
using Nornerio.CoreData.Events;
using LitJson;

namespace Nornerio.CoreData.Pattern.Extends.Events
{
    public static class ServerEventParser
    {
        public static IServerEvent ParseJson(IJsonParser parser, JsonData jsonData)
        {
            if (IdMapperHub.Instance.TryGetTypeFromInterface(jsonData, typeof(IServerEvent), out var type))
            {
                return parser.ParseWithType(jsonData, type) as IServerEvent;
            }
            return parser.ParseWithType(jsonData, typeof(ServerEventData)) as IServerEvent;
        }
    }
}
