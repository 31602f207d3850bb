/*
 * Maps a JSON node to its registered IHyperlink type through IdMapperHub and parses it; unmapped
 * nodes give null rather than a default hyperlink.
 */
using Nornerio.CoreData.Hyperlink;
using LitJson;

namespace Nornerio.CoreData.Pattern.Extends.Hyperlink
{
    public static class HyperlinkParser
    {
        public static IHyperlink ParseJson(IJsonParser parser, JsonData jsonData)
        {
            if (IdMapperHub.Instance.TryGetTypeFromInterface(jsonData, typeof(IHyperlink), out var type))
            {
                return parser.ParseWithType(jsonData, type) as IHyperlink;
            }
            return null;
        }
    }
}
