/*
 * Lets callers read a response's status code and its raw body bytes.
 */
namespace Nornerio.Protocol.HTTP
{
    public interface IHttpResponse
    {
        int GetStatusCode();
        byte[] GetContent();
    }
}
