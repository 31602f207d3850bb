using System;

namespace Nornerio.Protocol.HTTP
{
    /// <summary>
    /// Limits of one HTTP request: how long to wait for the connection, and for the whole request.
    /// </summary>
    public class HttpTimeoutOption
    {
        public readonly TimeSpan connectTimeout;
        public readonly TimeSpan timeout;

        public HttpTimeoutOption(TimeSpan connectTimeout, TimeSpan timeout)
        {
            this.connectTimeout = connectTimeout;
            this.timeout = timeout;
        }

        /// <summary>
        /// Both limits in milliseconds.
        /// </summary>
        public HttpTimeoutOption(int connectTimeoutMs, int timeoutMs)
            : this(TimeSpan.FromMilliseconds(connectTimeoutMs), TimeSpan.FromMilliseconds(timeoutMs))
        {
        }
    }
}
