/*
 * Names the HTTP verbs that the request types here can carry.
 */
namespace Nornerio.Protocol.HTTP
{
    public enum HttpMethod
    {
        GET,
        PUT,
        POST,
    }
}
