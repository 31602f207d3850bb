// The server stand-in's server events (not the real event service): each user's events wait here until the user's
// client opens its events stream (SSE, POST sse.gamehub.example/<user>) or the basic websocket (sse.gamehub.example/ws,
// the user known by the bearer token), and go out at once while one is open. The client event collector
// (app.example/client-event-collector) turns an event one user sends to another into an event of the addressee's,
// from the sender (`:event/from` a user hyperlink); the queries on app.gamehub.example answer each user's location held
// here and the day's tasks, computed from the user's sign-in and the rounds reported played today, each task the user's
// task prop in the prop service.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public sealed class Events
    {
        public const string Host = "sse.gamehub.example";
        public static readonly TimeSpan KeepAlive = TimeSpan.FromSeconds(10);

        static readonly ConditionalWeakTable<StandIn, Events> all = new();

        sealed class Box
        {
            /// <summary>Events the user has not been sent yet, with the time each expires.</summary>
            public readonly List<(string edn, DateTime expires)> Pending = new();
            /// <summary>The user's open streams and sockets, each a sender of one event.</summary>
            public readonly List<Func<string, Task>> Live = new();
        }

        readonly ConcurrentDictionary<string, Box> boxes = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>Where each user plays (`{"game","server","friend-game":{...}}`), set by the areas whose games seat the user.</summary>
        public readonly ConcurrentDictionary<string, string> Locations = new(StringComparer.OrdinalIgnoreCase);

        public static Events Of(StandIn server) => all.GetOrCreateValue(server);

        public static void Register(StandIn server)
        {
            var events = Of(server);
            server.Map(Host, "GET", "/ws", events.Socket);
            server.Map(Host, "*", "/*", events.Stream);
            server.Map("app.example", "POST", "/client-event-collector", events.Collect);
            server.Map("app.gamehub.example", "GET", "/*", events.Query);
        }

        /// <summary>Sends <paramref name="edn"/> (one event map) to the user's open streams, or keeps it until one opens or it expires.</summary>
        public void Push(string user, string edn, DateTime expires)
        {
            var box = boxes.GetOrAdd(user, _ => new Box());
            Func<string, Task>[] live;
            lock (box)
            {
                live = box.Live.ToArray();
                if (live.Length == 0) box.Pending.Add((edn, expires));
            }
            foreach (var send in live) _ = send(edn);
        }

        public void Push(string user, string edn) => Push(user, edn, DateTime.MaxValue);

        /// <summary>Whether the user has an events stream or socket open.</summary>
        public bool Online(string user) => boxes.TryGetValue(user, out var box) && box.Live.Count > 0;

        void Open(string user, Func<string, Task> send)
        {
            var box = boxes.GetOrAdd(user, _ => new Box());
            (string edn, DateTime expires)[] pending;
            lock (box)
            {
                box.Live.Add(send);
                pending = box.Pending.ToArray();
                box.Pending.Clear();
            }
            foreach (var (edn, expires) in pending)
                if (expires > DateTime.UtcNow) _ = send(edn);
        }

        void Close(string user, Func<string, Task> send)
        {
            var box = boxes.GetOrAdd(user, _ => new Box());
            lock (box) box.Live.Remove(send);
        }

        async Task Stream(Call call)
        {
            string user = call.User ?? Uri.UnescapeDataString(call.Path.Substring(1));
            var sse = call.OpenSse();
            Func<string, Task> send = sse.Event;
            Open(user, send);
            try
            {
                while (!sse.Closed && !call.Server.Stopping.IsCancellationRequested)
                {
                    await sse.Comment("hb");
                    try { await Task.Delay(KeepAlive, call.Server.Stopping); } catch (OperationCanceledException) { }
                }
            }
            finally
            {
                Close(user, send);
                sse.Close();
            }
        }

        /// <summary>
        /// The basic websocket: events go out as `{:type :data :data event}`; a heartbeat ping `{(:ping :with [{:id n}]) ?}`
        /// is answered `{:type :pull :data {:ping {:id n}}}`; subscriptions are kept by the client, so nothing answers them.
        /// </summary>
        async Task Socket(Call call)
        {
            string user = call.User;
            if (!call.Context.Request.IsWebSocketRequest || user == null)
            {
                await call.Json(user == null ? 401 : 400, "{\"reason\":\"no-websocket\"}");
                return;
            }
            var socket = (await call.Context.AcceptWebSocketAsync(null)).WebSocket;
            var gate = new SemaphoreSlim(1, 1);
            async Task Send(string text)
            {
                await gate.WaitAsync();
                try { await socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, call.Server.Stopping); }
                catch (Exception) { }
                finally { gate.Release(); }
            }
            Func<string, Task> send = edn => Send("{:type :data :data " + edn + "}");
            Open(user, send);
            try
            {
                var buffer = new byte[64 * 1024];
                while (socket.State == WebSocketState.Open)
                {
                    var text = new StringBuilder();
                    WebSocketReceiveResult got;
                    do
                    {
                        got = await socket.ReceiveAsync(buffer, call.Server.Stopping);
                        text.Append(Encoding.UTF8.GetString(buffer, 0, got.Count));
                    } while (!got.EndOfMessage);
                    if (got.MessageType == WebSocketMessageType.Close) break;
                    var (op, args) = GameServers.OpOf(Clj.Read(text.ToString()));
                    if (op == "ping") await Send("{:type :pull :data {:ping " + Clj.PrnStr(args) + "}}");
                }
            }
            catch (Exception) { }
            finally
            {
                Close(user, send);
                try { await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None); } catch (Exception) { }
            }
        }

        /// <summary>
        /// `{:event/content {...}}`: a `:type :event/message` content with `:to` becomes an event of the addressee's, its
        /// `:content` from the sender (a user hyperlink), kept until its `:expiration` (`:time.type/duration` ms from now, or
        /// `:time.type/absolute` epoch ms); other contents (statistics, reports) are only taken.
        /// </summary>
        async Task Collect(Call call)
        {
            var content = RT.get(Clj.Read(call.Text), Clj.Keyword("event", "content"));
            var to = RT.get(content, Clj.Keyword("to")) as string;
            if (to != null && Clj.Equiv(RT.get(content, Clj.Keyword("type")), Clj.Keyword("event", "message")))
            {
                if (call.User == null || call.Server.Store.Find(to) == null)
                {
                    await call.Json(call.User == null ? 401 : 404, "{\"result\":false}");
                    return;
                }
                var from = RT.mapUniqueKeys(Clj.Keyword("hyperlink", "type"), Clj.Keyword("hyperlink.type", "user"), Clj.Keyword("hyperlink", "username"), call.User);
                var message = RT.assoc(RT.get(content, Clj.Keyword("content")) ?? PersistentArrayMap.EMPTY, Clj.Keyword("event", "from"), from);
                Push(call.Server.Store.Find(to).Name, Clj.PrnStr(message), Expires(RT.get(content, Clj.Keyword("expiration"))));
            }
            await call.Json(200, "{\"result\":true}");
        }

        static DateTime Expires(object expiration)
        {
            long value = Convert.ToInt64(RT.get(expiration, Clj.Keyword("expired-value")) ?? long.MaxValue);
            if (Clj.Equiv(RT.get(expiration, Clj.Keyword("expired-type")), Clj.Keyword("time.type", "absolute")))
                return DateTime.UnixEpoch.AddMilliseconds(Math.Min(value, 253402300799999));
            return value == long.MaxValue ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(value);
        }

        /// <summary>
        /// GET /<query>/<user>: the user's tasks, a JSON array; player-location the user's location, or nothing when the user
        /// plays nowhere.
        /// </summary>
        Task Query(Call call)
        {
            var parts = call.Path.Trim('/').Split('/');
            if (parts.Length != 2) return call.Json(404, "{\"reason\":\"no-such-query\"}");
            string query = parts[0], user = Uri.UnescapeDataString(parts[1]);
            if (query == "player-location")
                return call.Plain(200, Locations.TryGetValue(user, out var location) ? location : "");
            if (query != "prop-task" && query != "exchange-state" && query != "team-task")
                return call.Json(404, "{\"reason\":\"no-such-query\"}");
            return call.Json(200, query == "prop-task" ? DailyTasks(call.Server, user) : "[]");
        }

        /// <summary>
        /// The user's tasks of the day, which end at midnight UTC: sign in (done once the user has logged in today) and
        /// play three rounds (the rounds the game servers reported today, Records.Played).
        /// </summary>
        static string DailyTasks(StandIn server, string user)
        {
            var today = DateTime.UtcNow.Date;
            long since = new DateTimeOffset(today).ToUnixTimeMilliseconds(), ends = since + 86400000L;
            bool signed = server.Store.SignedIn.TryGetValue(user, out var at) && at >= today;
            string Task(string id, string name, string category, long target, long finished) =>
                "{\"event/app-name\":\"" + id + "\",\"task/prop-id\":\"" + Props.TaskProp(user, "seed-" + id, ends) + "\",\"task/prop-name\":\"" + name
                + "\"," + (category == null ? "" : "\"task/category\":\"" + category + "\",") + "\"task/target\":" + target + ",\"task/finished\":" + Math.Min(finished, target)
                + ",\"task/start-at\":" + since + ",\"task/expired-at\":" + ends + "}";
            return "[" + Task("daily-sign", "Sign in today", null, 1, signed ? 1 : 0) + ","
                + Task("daily-rounds", "Play three rounds today", "duiju-round", 3, Records.PlayedSince(user, since)) + "]";
        }
    }
}
