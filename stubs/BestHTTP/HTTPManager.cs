// Stand-in for Best HTTP's BestHTTP.HTTPManager: the one shared HttpClient with a connect timeout per request.
using System;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

namespace BestHTTP
{
    public static class HTTPManager
    {
        internal sealed class ConnectTimeoutException : TimeoutException { }

        internal static readonly HttpRequestOptionsKey<TimeSpan> ConnectTimeoutKey = new HttpRequestOptionsKey<TimeSpan>("ConnectTimeout");

        /// <summary>
        /// Best HTTP sends requests over its own connection code rather than HttpClient; this stub
        /// instead holds one shared client, with no overall request timeout.
        /// </summary>
        internal static readonly HttpClient Client = new HttpClient(new SocketsHttpHandler
        {
            UseCookies = false,
            AllowAutoRedirect = true,
            AutomaticDecompression = System.Net.DecompressionMethods.All,
            ConnectCallback = async (context, token) =>
            {
                context.InitialRequestMessage.Options.TryGetValue(ConnectTimeoutKey, out var connectTimeout);
                using var timeout = CancellationTokenSource.CreateLinkedTokenSource(token);
                if (connectTimeout > TimeSpan.Zero) timeout.CancelAfter(connectTimeout);
                var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                try
                {
                    await socket.ConnectAsync(context.DnsEndPoint, timeout.Token);
                    return new NetworkStream(socket, ownsSocket: true);
                }
                catch (OperationCanceledException) when (!token.IsCancellationRequested)
                {
                    socket.Dispose();
                    throw new ConnectTimeoutException();
                }
                catch
                {
                    socket.Dispose();
                    throw;
                }
            }
        }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
    }
}
