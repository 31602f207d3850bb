namespace Nornerio.Protocol.HTTP
{
    /// <summary>
    /// A received (or locally made) answer: status code and body bytes.
    /// </summary>
    public class HttpResponse : IHttpResponse
    {
        private readonly int _statusCode;
        private readonly byte[] _content;

        public HttpResponse(int statusCode, byte[] content)
        {
            _statusCode = statusCode;
            _content = content;
        }

        public int GetStatusCode() => _statusCode;

        public byte[] GetContent() => _content;
    }
}
