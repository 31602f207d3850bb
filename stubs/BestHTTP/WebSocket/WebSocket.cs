// Stand-in for Best HTTP's BestHTTP.WebSocket.WebSocket: a client socket carried out for real over ClientWebSocket.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.WebSocket
{
    public enum WebSocketStates : byte { Connecting, Open, Closing, Closed, Unknown }

    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);

    public class WebSocket
    {
        public Uri Uri { get; }
        public HTTPRequest InternalRequest { get; }
        public WebSocketStates State { get; private set; } = WebSocketStates.Connecting;
        public bool IsOpen => State == WebSocketStates.Open;
        public bool StartPingThread { get; set; }
        public int PingFrequency { get; set; } = 1000;

        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketMessageDelegate OnMessage;
        public OnWebSocketBinaryDelegate OnBinary;
        public OnWebSocketClosedDelegate OnClosed;
        public OnWebSocketErrorDescriptionDelegate OnErrorDesc;
        public OnWebSocketErrorDescriptionDelegate OnError;

        readonly ClientWebSocket socket = new ClientWebSocket();
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
        SynchronizationContext context;

        public WebSocket(Uri uri)
        {
            Uri = uri;
            InternalRequest = new HTTPRequest(uri);
        }

        public void Open()
        {
            context = SynchronizationContext.Current;
            Task.Run(Run);
        }

        async Task Run()
        {
            var token = cts.Token;
            InternalRequest.State = HTTPRequestStates.Processing;
            try
            {
                foreach (var h in InternalRequest.Headers)
                    socket.Options.SetRequestHeader(h.Key, string.Join(",", h.Value));
                if (StartPingThread) socket.Options.KeepAliveInterval = TimeSpan.FromMilliseconds(PingFrequency);
                // The socket connects to the address that StandIn.ServerSetting.Rewrite returns.
                // When Base is set, it sends the original authority in the HostHeader header,
                // while Best HTTP connects to Uri as given.
                var builder = new UriBuilder(StandIn.ServerSetting.Rewrite(Uri));
                if (builder.Scheme == "http") builder.Scheme = "ws";
                else if (builder.Scheme == "https") builder.Scheme = "wss";
                if (StandIn.ServerSetting.Base != null) socket.Options.SetRequestHeader(StandIn.ServerSetting.HostHeader, Uri.Authority);
                using (var connect = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    connect.CancelAfter(InternalRequest.ConnectTimeout);
                    await socket.ConnectAsync(builder.Uri, connect.Token);
                }
                State = WebSocketStates.Open;
                Raise(() => OnOpen?.Invoke(this));
                var buffer = new byte[8192];
                var message = new MemoryStream();
                while (true)
                {
                    var result = await socket.ReceiveAsync(buffer, token);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        if (socket.State == System.Net.WebSockets.WebSocketState.CloseReceived)
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        InternalRequest.State = HTTPRequestStates.Finished;
                        State = WebSocketStates.Closed;
                        ushort code = (ushort)(result.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        var reason = result.CloseStatusDescription;
                        Raise(() => OnClosed?.Invoke(this, code, reason));
                        return;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage) continue;
                    var bytes = message.ToArray();
                    message.SetLength(0);
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        var text = Encoding.UTF8.GetString(bytes);
                        Raise(() => OnMessage?.Invoke(this, text));
                    }
                    else Raise(() => OnBinary?.Invoke(this, bytes));
                }
            }
            catch (Exception ex)
            {
                if (token.IsCancellationRequested)
                {
                    InternalRequest.State = HTTPRequestStates.Aborted;
                    State = WebSocketStates.Closed;
                    Raise(() => OnClosed?.Invoke(this, 1000, "Bye!"));
                    return;
                }
                InternalRequest.State = HTTPRequestStates.Error;
                InternalRequest.Exception = ex;
                State = WebSocketStates.Closed;
                Raise(() => { OnError?.Invoke(this, ex.Message); OnErrorDesc?.Invoke(this, ex.Message); });
            }
        }

        public void Send(string message) => SendFrame(Encoding.UTF8.GetBytes(message), WebSocketMessageType.Text);
        public void Send(byte[] buffer) => SendFrame(buffer, WebSocketMessageType.Binary);

        async void SendFrame(byte[] data, WebSocketMessageType type)
        {
            if (!IsOpen) return;
            await sendLock.WaitAsync();
            try { await socket.SendAsync(data, type, true, cts.Token); }
            catch (Exception) { }
            finally { sendLock.Release(); }
        }

        public void Close()
        {
            if (State == WebSocketStates.Closing || State == WebSocketStates.Closed) return;
            if (State == WebSocketStates.Connecting) { State = WebSocketStates.Closing; cts.Cancel(); return; }
            State = WebSocketStates.Closing;
            Task.Run(async () =>
            {
                try { await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None); }
                catch (Exception) { cts.Cancel(); }
            });
        }

        /// <summary>
        /// Callbacks go through the SynchronizationContext captured in Open, or run straight on the
        /// thread-pool thread running Run when there was none; Best HTTP instead delivers them from
        /// its manager's update on Unity's main thread.
        /// </summary>
        void Raise(Action action)
        {
            if (context == null) action();
            else context.Post(_ => action(), null);
        }
    }
}
