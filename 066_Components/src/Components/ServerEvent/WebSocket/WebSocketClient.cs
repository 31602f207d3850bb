/*
 * Callback-based client over ClientWebSocket. ConnectAsync builds a fresh socket, applies headers
 * and keep-alive from the SseRequest, and connects. It then stays in PollAsync, passing each
 * complete UTF-8 message to OnMessage until close, disposal or error. Errors either go to OnError
 * or cause a delayed reconnect. That delay resets to ReconnectDelayInit after each successful
 * connect and grows through ReconnectDelayIncFn after each failure. One CancellationTokenSource is
 * shared by every operation. Cancelling it in Dispose, or leaving Unity play mode, counts as
 * disposed, which ends polling and stops reconnects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Nornerio.Bamboo.Debug;
using UnityEngine.UI;

namespace Components.ServerEvent.WebSocket {
    public class WebSocketClient : IWebSocketClient, IDisposable {
        private ClientWebSocket ws;
        private CancellationTokenSource cts;
        /// <summary>
        /// A reused 1024-byte buffer. Longer messages arrive over several reads and are joined in
        /// ReceiveAsync.
        /// </summary>
        private byte[] buffer;
        private SseRequest request;
        /// <summary>
        /// Reconnect delay in seconds. It is 5 until the first successful connect replaces it with
        /// ReconnectDelayInit.
        /// </summary>
        private float reconnectInterval = 5;

        public Logger Logger { get; set; }
        public Action<string> OnMessage { get; set; }
        public Action<Exception> OnError { get; set; } // 添加 OnError 事件

        public Action OnConnected { get; set; }
        public Action<string> OnDisconnected { get; set; }

        public bool IsValidForComm => ws?.State == WebSocketState.Open;

        public WebSocketClient(SseRequest request) {
            buffer = new byte[1024];
            this.request = request;
            cts = new CancellationTokenSource();
        }

        public async Task ConnectAsync() {
            try {
                // A ClientWebSocket cannot connect twice, so each attempt disposes the old one and
                // starts from a new instance.
                ws?.Dispose();
                ws = new ClientWebSocket();
                
                Logger?.Info?.Log("setting up conn...");
                await SetupOptions();
                
                Logger?.Info?.Log("connecting...");
                await ws.ConnectAsync(new Uri(request.Url), cts.Token);
                reconnectInterval = this.request.ReconnectDelayInit;
                OnConnected?.Invoke();

                Logger?.Info?.Log("polling message...");
                // ConnectAsync's task completes only when polling ends or an exception is handled
                // below.
                await PollAsync();
            } catch (OperationCanceledException) {
            } catch (Exception e) {
                // Cancellation ends silently. After disposal other errors are also dropped, with
                // no disconnect callback or reconnect.
                if (HasDisposed) return;

                OnDisconnected?.Invoke("error");
                // When OnError is set, the handler takes over and no reconnect is scheduled.
                if (OnError != null) {
                    OnError.Invoke(e);
                    return;
                }

                Logger?.Error?.Log($"error: {e.Message}, reconnecting in {reconnectInterval}s");
                Logger?.Exception?.Log(e);
                // With reconnectInterval at 5 this waits 5000 ms. Disposal is checked again before
                // the interval grows and the attempt repeats.
                await Task.Delay((int)(reconnectInterval * 1000));
                if (HasDisposed) return;
                reconnectInterval = this.request.ReconnectDelayIncFn(reconnectInterval);

                // Each retry awaits a nested ConnectAsync, so the outer task completes only after
                // the chain of retries ends.
                await ConnectAsync();
            }
        }

        private async Task PollAsync() {
            while (!HasDisposed) {
                string message = await ReceiveAsync();
                if (HasDisposed) break;
                // A null message means the server closed the connection; the reason is named as
                // BestWebSocketClient names it.
                if (message == null) {
                    // Under a normal closure the reason is "server_close". Otherwise it is
                    // "close_" plus the numeric code, for example "close_1001", or just "close_"
                    // when no status was received.
                    OnDisconnected?.Invoke(ws.CloseStatus == WebSocketCloseStatus.NormalClosure ? "server_close" : $"close_{(int?)ws.CloseStatus}");
                    break;
                }
                OnMessage(message);
                Logger?.Info?.Log($"received message: {message}");
            }
        }

        private async Task SetupOptions() {
            // Headers must be set before ConnectAsync, because ClientWebSocketOptions cannot
            // change once the socket has connected.
            var headersMap = await this.request.RequestHeadersBuilder();
            foreach (var pair in headersMap) {
                ws.Options.SetRequestHeader(pair.Key, pair.Value);
            }

            // KeepAliveInterval is changed only when HeartbeatTimeout has a value.
            if (this.request.HeartbeatTimeout is { } ttl) {
                ws.Options.KeepAliveInterval = ttl;
            }
        }

        private async Task<string> ReceiveAsync() {
            using (var stream = new MemoryStream()) {
                WebSocketReceiveResult result;
                do {
                    // Receiving with the shared token lets Dispose cancel a pending read. The
                    // resulting OperationCanceledException is swallowed in ConnectAsync.
                    result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), cts.Token);
                    // A close frame completes the close handshake and yields null instead of a message.
                    if (result.MessageType == WebSocketMessageType.Close) {
                        await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Closing", CancellationToken.None);
                        return null;
                    }
                    // A zero-byte data frame still counts toward EndOfMessage, so it can end
                    // the loop with an empty string.
                    if (result.Count == 0) {
                        Logger?.Error?.Log($"receive 0 bytes, state: {ws.State}");
                    } else {
                        stream.Write(buffer, 0, result.Count);
                    }
                } while (!result.EndOfMessage);
                
                // All fragments are decoded together, so a multi-byte UTF-8 character split across
                // two reads decodes correctly.
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public async Task DisconnectAsync() {
            // Closing is attempted only in Open or CloseReceived. The "manual_close" callback
            // fires in every state.
            if (ws.State == WebSocketState.Open || ws.State == WebSocketState.CloseReceived) {
                try {
                    Logger?.Info?.Log("closing conn...");
                    await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing", CancellationToken.None);
                } catch (OperationCanceledException) {
                } catch (Exception e) {
                    Logger?.Exception?.Log(e);
                    // If the close handshake fails, the socket is aborted so it does not stay
                    // half-closed.
                    ws.Abort();
                }
            }
            OnDisconnected?.Invoke("manual_close");
            Logger?.Info?.Log($"disconnected, now state:{ws.State}");
        }

        /// <summary>
        /// Throws at once when the socket is not open. Otherwise the whole message goes as one text
        /// frame with endOfMessage true.
        /// </summary>
        public Task SendAsync(string message) {
            if (ws?.State != WebSocketState.Open) {
                throw new InvalidOperationException("WebSocket is not open");
            }

            var bytes = System.Text.Encoding.UTF8.GetBytes(message);
            Logger?.Info?.Log($"sending message ({bytes.Length} bytes): {message}");
            return ws.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cts.Token);
        }

        public void Dispose() {
            // DisconnectAsync is not awaited, and the socket is disposed when it finishes. Its
            // CloseAsync uses CancellationToken.None, so the cancel that follows does not cut it
            // short.
            DisconnectAsync().ContinueWith(_ => {
                ws.Dispose();
            });
            cts.Cancel();
            Logger?.Info?.Log("disposed");
        }

        /// <summary>
        /// Also true when Unity is not playing, which stops polling and reconnects after play mode
        /// ends.
        /// </summary>
        private bool HasDisposed => cts.IsCancellationRequested || !UnityEngine.Application.isPlaying;
    }
}
