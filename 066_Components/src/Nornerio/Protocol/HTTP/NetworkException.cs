using System;

namespace Nornerio.Protocol.HTTP
{
    public enum NetworkError
    {
        Unknown,
        ConnectTimeout,
        RequestTimeout,
    }

    /// <summary>
    /// A request that got no answer: it could not connect or timed out.
    /// </summary>
    public class NetworkException : Exception
    {
        public NetworkError Error { get; }

        public NetworkException(NetworkError error, string message) : base(message)
        {
            Error = error;
        }
    }
}
