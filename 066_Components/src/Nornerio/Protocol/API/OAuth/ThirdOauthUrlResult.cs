/*
 * Holds the answer's "url" field, filled through CommField.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.Protocol.API.OAuth
{
    public struct ThirdOauthUrlResult
    {
        [CommField("url")] public string Url;
    }
}
