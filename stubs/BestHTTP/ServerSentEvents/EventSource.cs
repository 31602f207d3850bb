// Stand-in for Best HTTP's BestHTTP.ServerSentEvents: an event source (SSE) read for real over HttpClient.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.ServerSentEvents
{
    public enum States { Initial, Connecting, Open, Retrying, Closing, Closed }

    public sealed class Message
    {
        public string Id { get; internal set; }
        public string Event { get; internal set; }
        public string Data { get; internal set; }
        public TimeSpan Retry { get; internal set; }

        public override string ToString() => $"\"{Event}\": \"{Data}\"";
    }

    public class EventSourceResponse : HTTPResponse
    {
        public int MinDecompressLength;

        internal EventSourceResponse(HTTPRequest request, HttpResponseMessage msg) : base(request, msg) { }
    }

    public delegate void OnGeneralEventDelegate(EventSource eventSource);
    public delegate void OnMessageDelegate(EventSource eventSource, Message message);
    public delegate void OnErrorDelegate(EventSource eventSource, string error);
    public delegate bool OnRetryDelegate(EventSource eventSource);
    public delegate void OnCommentDelegate(EventSource eventSource, string comment);
    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);

    public class EventSource
    {
        public Uri Uri { get; }
        public HTTPRequest InternalRequest { get; }
        public TimeSpan ReconnectionTime { get; set; } = TimeSpan.FromSeconds(2);
        public string LastEventId { get; private set; }

        public event OnGeneralEventDelegate OnOpen;
        public event OnMessageDelegate OnMessage;
        public event OnErrorDelegate OnError;
        public event OnRetryDelegate OnRetry;
        public event OnGeneralEventDelegate OnClosed;
        public event OnCommentDelegate OnComment;
        public event OnStateChangedDelegate OnStateChanged;

        States state;
        public States State
        {
            get => state;
            private set
            {
                var old = state;
                if (old == value) return;
                state = value;
                Raise(() => OnStateChanged?.Invoke(this, old, value));
            }
        }

        CancellationTokenSource cts;
        SynchronizationContext context;

        public EventSource(Uri uri)
        {
            Uri = uri;
            InternalRequest = new HTTPRequest(uri, HTTPMethods.Get);
            InternalRequest.SetHeader("Accept", "text/event-stream");
            InternalRequest.SetHeader("Cache-Control", "no-cache");
            InternalRequest.Timeout = Timeout.InfiniteTimeSpan;
        }

        public void Open()
        {
            if (State != States.Initial && State != States.Retrying && State != States.Closed) return;
            context = SynchronizationContext.Current;
            cts = new CancellationTokenSource();
            State = States.Connecting;
            var token = cts.Token;
            Task.Run(() => Run(token));
        }

        public void Close()
        {
            if (State == States.Closing || State == States.Closed) return;
            State = States.Closing;
            cts?.Cancel();
            if (State == States.Closing && InternalRequest.State != HTTPRequestStates.Processing) Closed();
        }

        void Closed()
        {
            State = States.Closed;
            Raise(() => OnClosed?.Invoke(this));
        }

        async Task Run(CancellationToken token)
        {
            string error = null;
            var request = InternalRequest;
            request.Exception = null;
            request.State = HTTPRequestStates.Processing;
            try
            {
                if (LastEventId != null) request.SetHeader("Last-Event-ID", LastEventId);
                using var msg = await request.SendMessage(HttpCompletionOption.ResponseHeadersRead, token);
                var response = new EventSourceResponse(request, msg);
                request.Response = response;
                if (!response.IsSuccess)
                    error = $"Request Finished Successfully, but the server sent an error. Status Code: {response.StatusCode}-{response.Message}";
                else if (!response.HasHeaderWithValue("content-type", "text/event-stream"))
                    error = "No Content-Type header with value 'text/event-stream' present.";
                else
                {
                    State = States.Open;
                    Raise(() => OnOpen?.Invoke(this));
                    using var reader = new StreamReader(await msg.Content.ReadAsStreamAsync(token), Encoding.UTF8);
                    await Read(reader, token);
                    error = "TheConnectionClosed";
                }
                request.State = HTTPRequestStates.Finished;
            }
            catch (Exception ex)
            {
                request.State = token.IsCancellationRequested ? HTTPRequestStates.Aborted : HTTPRequestStates.Error;
                if (!token.IsCancellationRequested)
                {
                    request.Exception = ex;
                    error = "Request Finished with Error! " + ex.Message;
                }
            }
            if (token.IsCancellationRequested || State == States.Closing)
            {
                Raise(Closed);
                return;
            }
            Raise(() => OnError?.Invoke(this, error));
            Raise(() =>
            {
                if (State == States.Closing || State == States.Closed) return;
                bool retry = true;
                if (OnRetry != null)
                    foreach (OnRetryDelegate d in OnRetry.GetInvocationList()) retry &= d(this);
                if (!retry) { Closed(); return; }
                State = States.Retrying;
                Task.Delay(ReconnectionTime, token).ContinueWith(t =>
                {
                    if (!t.IsCanceled) Raise(() => { if (State == States.Retrying) { State = States.Closed; Open(); } });
                });
            });
        }

        async Task Read(StreamReader reader, CancellationToken token)
        {
            string id = null, evt = null;
            var data = new StringBuilder();
            bool hasData = false;
            string line;
            while ((line = await reader.ReadLineAsync(token)) != null)
            {
                if (line.Length == 0)
                {
                    if (hasData)
                    {
                        var message = new Message { Id = id, Event = evt ?? "message", Data = data.ToString() };
                        if (id != null) LastEventId = id;
                        Raise(() => OnMessage?.Invoke(this, message));
                    }
                    evt = null; data.Clear(); hasData = false;
                    continue;
                }
                if (line[0] == ':')
                {
                    var comment = line.Substring(1).TrimStart();
                    Raise(() => OnComment?.Invoke(this, comment));
                    continue;
                }
                int colon = line.IndexOf(':');
                string field = colon < 0 ? line : line.Substring(0, colon);
                string value = colon < 0 ? "" : line.Substring(colon + 1);
                if (value.StartsWith(" ")) value = value.Substring(1);
                switch (field)
                {
                    case "id": id = value; break;
                    case "event": evt = value; break;
                    case "data":
                        if (hasData) data.Append('\n');
                        data.Append(value); hasData = true;
                        break;
                    case "retry":
                        if (int.TryParse(value, out var ms)) ReconnectionTime = TimeSpan.FromMilliseconds(ms);
                        break;
                }
            }
        }

        void Raise(Action action)
        {
            // Handlers run on the synchronization context captured in Open, or on a thread-pool
            // thread when there was none, whereas Best HTTP raises them on Unity's main thread.
            if (context == null || SynchronizationContext.Current == context) action();
            else context.Post(_ => action(), null);
        }
    }
}
