/*
 * Wraps a BestHTTP WebSocket behind IWebSocketClient. It forwards text frames and UTF-8-decoded
 * binary frames to OnMessage and reports open, close and error through the public callbacks.
 * ConnectAsync closes any previous socket, creates a new one for request.Url, applies headers, the
 * optional ping and the event handlers in SetupOptions, then opens it. When no OnError handler is
 * set, an error schedules a delayed reconnect. The delay grows through ReconnectDelayIncFn and
 * resets to ReconnectDelayInit on each successful open. Dispose clears the socket, which makes
 * pending reconnects return early.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using BestHTTP;
using BestHTTP.WebSocket;
using Nornerio.Bamboo.Debug;
using UnityEngine;
using ViewComponents.Async;
using Logger = Nornerio.Bamboo.Debug.Logger;

namespace Components.ServerEvent.WebSocket
{
    public class BestWebSocketClient : IWebSocketClient, IDisposable
    {
        private BestHTTP.WebSocket.WebSocket ws;
        private SseRequest request;
        /// <summary>
        /// Seconds to wait before the next automatic reconnect; starts at ReconnectDelayInit.
        /// </summary>
        private float reconnectInterval;

        public BestWebSocketClient(SseRequest request)
        {
            this.request = request;
            reconnectInterval = request.ReconnectDelayInit;
        }

        public void Dispose()
        {
            ws?.Close();
            ws = null;
            Logger?.Info?.Log("disposed");
        }

        /// <summary>
        /// Counts as disposed once Dispose has cleared the socket or the player has stopped, so
        /// late callbacks and reconnect continuations do nothing.
        /// </summary>
        private bool HasDisposed => ws == null || !Application.isPlaying;

        private async Task SetupOptions()
        {
            var pairs = await request.RequestHeadersBuilder();
            // Captures this socket so its error handler can ignore errors after ConnectAsync has
            // replaced ws with a newer one.
            var current = ws;
            foreach (var pair in pairs)
            {
                ws.InternalRequest.SetHeader(pair.Key, pair.Value);
            }

            if (request.HeartbeatTimeout is { } ttl)
            {
                // The heartbeat timeout becomes the ping interval in milliseconds; for example, 15
                // seconds gives 15000.
                ws.PingFrequency = (int)ttl.TotalMilliseconds;
                ws.StartPingThread = true;
            }

            ws.OnErrorDesc = (w, err) =>
            {
                if (HasDisposed || current != ws) return;

                HTTPRequest r = w.InternalRequest;
                if (r is { State: HTTPRequestStates.Aborted })
                {
                    // 如果是主动取消，不发送
                    return;
                }
                // Prefers the request's own exception; otherwise builds one that carries the
                // status code and the error text.
                Exception exception = r?.Exception ?? new Exception($"error({r?.Response?.StatusCode}): {err}");
                Logger?.Error?.Log($"error({r?.State},{r?.Response?.StatusCode}): [{exception.GetType().FullName}]{exception.Message}");
                if (OnError != null)
                {
                    OnError(exception);
                }
                else
                {
                    Logger?.Exception?.Log(exception);
                    OnDisconnected?.Invoke("error");
                    Logger?.Error?.Log($"reconnecting after {reconnectInterval} secs...");
                    // The reconnect runs after the current delay on the Unity context. The next
                    // delay is computed right after scheduling, so each failure in a chain
                    // lengthens the wait. Errors from the retried ConnectAsync are only logged.
                    Task.Delay((int)(reconnectInterval * 1000)).ContinueWithUnityContext(async _ =>
                    {
                        if (HasDisposed) return;
                        try
                        {
                            await ConnectAsync();
                        }
                        catch (Exception ex)
                        {
                            Logger?.Exception?.Log(ex);
                        }
                    });
                    reconnectInterval = request.ReconnectDelayIncFn(reconnectInterval);
                }
            };
            ws.OnMessage = (w, msg) =>
            {
                OnMessage?.Invoke(msg);
                Logger?.Info?.Log("received message: " + msg);
            };
            ws.OnBinary = (w, data) =>
            {
                string msg = Encoding.UTF8.GetString(data);
                OnMessage?.Invoke(msg);
            };
            ws.OnOpen = w =>
            {
                Logger?.Info?.Log("connected");
                reconnectInterval = request.ReconnectDelayInit;
                OnConnected?.Invoke();
            };
            ws.OnClosed = (w, code, msg) =>
            {
                Logger?.Info?.Log($"closed, code:{code}, msg:{msg}, state:{w.State}");
                // Close code 1000, the normal WebSocket closure, is reported as server_close; any
                // other code is reported as close_ followed by the number.
                OnDisconnected?.Invoke(code == 1000 ? "server_close" : $"close_{code}");
            };
        }

        public async Task ConnectAsync()
        {
            await DisconnectAsync();

            ws = new BestHTTP.WebSocket.WebSocket(new Uri(request.Url));

            Logger?.Info?.Log("setting up conn ...");
            await SetupOptions();

            Logger?.Info?.Log("connecting...");
            ws.Open();
        }

        public Task DisconnectAsync()
        {
            Logger?.Info?.Log("disconnecting...");
            ws?.Close();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Requires ConnectAsync first, because ws is null before that and after Dispose.
        /// </summary>
        public Task SendAsync(string message)
        {
            ws.Send(message);
            Logger?.Info?.Log("sending message: " + message);
            return Task.CompletedTask;
        }

        public Logger Logger { get; set; }
        public Action<string> OnMessage { get; set; }
        public Action<Exception> OnError { get; set; }
        public Action OnConnected { get; set; }
        public Action<string> OnDisconnected { get; set; }
        public bool IsValidForComm => ws?.IsOpen ?? false;
    }
}
