/*
 * Tests the Clojure data-sync layer from C#: game EDN serialization round trips, namespace loading
 * and op routing across sync sources, and requests sent over websocket, HTTP and SSE. The HTTP and
 * SSE tests build a loop-frame system with System, which merges the db, data-sync and hyperlink
 * system maps with C# delegates and then logs in, so later requests carry a token and a user. Sync
 * starts an effect by dispatching a data-sync hyperlink. A loopback HttpListener from Listen plays
 * the server, and WaitFor polls the db through DbKv until the asynchronous response lands.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using System.Threading;
using BestHTTP;
using BestHTTP.ServerSentEvents;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    // One at a time with the other tests that make loop-frame systems: mk-system sets the default system they share.
    [Collection("loop-frame systems")]
    public class DataSyncTests
    {
        [Fact]
        public void SyncGameEdnGoesOutCompressedWithRecordMetaAndComesBack()
        {
            Require("nornerio.sync-game");
            // The metadata carries the record class plus an extra :other key, so the round trip
            // can show that only the class survives.
            IPersistentMap meta = (IPersistentMap)Read("{:clojure.datafy/class nornerio.gd.combination.GDCombination :other 1}");
            object game = Read("{:sn 3 :seats [0 1]}");
            // The form is a vector of the game, with that metadata attached, followed by a plain
            // string.
            object form = Core("vector", Core("with-meta", game, meta), "text");
            object text = Fn("nornerio.sync-game", "edn->str").invoke(form);
            // With a single argument, edn->str produces compressed text, which compressed-string?
            // recognizes; an ordinary string is not taken for compressed text.
            Assert.True(RT.booleanCast(Fn("nornerio.sync-game.impl", "compressed-string?").invoke(text)));
            Assert.False(RT.booleanCast(Fn("nornerio.sync-game.impl", "compressed-string?").invoke("plain")));
            // the record's class (and no other metadata) travels beside its data
            Assert.Contains(":data", (string)Fn("nornerio.sync-game.impl", "uncompress-str").invoke(text));
            object back = Fn("nornerio.sync-game", "str->edn").invoke(text);
            Assert.True(Util.equiv(form, back));
            // :other has been dropped and only :clojure.datafy/class remains on the first element
            // read back.
            Assert.True(Util.equiv(Read("{:clojure.datafy/class nornerio.gd.combination.GDCombination}"), RT.meta(RT.nth(back, 0))));
            // uncompressed text reads back the same way
            Assert.True(Util.equiv(form, Fn("nornerio.sync-game", "str->edn").invoke(Fn("nornerio.sync-game", "edn->str").invoke(form, false))));
            // cache-record-ns turns a record class symbol into its namespace by dropping the last
            // dotted segment: nornerio.gd.combination.GDCombination gives nornerio.gd.combination.
            Assert.Equal("nornerio.gd.combination", Fn("nornerio.sync-game.impl", "cache-record-ns").invoke(Symbol.intern(null, "nornerio.gd.combination.GDCombination")));
            // a record goes out as its data and class, and comes back as the record, built by its map->Record
            Require("norsavel.poker-utils.card");
            // A PokerCard record built by its positional constructor from a keyword and three
            // longs, placed in a vector next to a plain map.
            object card = Fn("norsavel.poker-utils.card", "->PokerCard").invoke(K("spade"), 12L, 0L, 5L);
            object cards = Core("vector", card, Read("{:sn 3}"));
            object cardsBack = Fn("nornerio.sync-game", "str->object").invoke(Fn("nornerio.sync-game", "object->str").invoke(cards));
            // The type check shows the element is rebuilt as the same record class, not merely a
            // map with equal entries.
            Assert.IsType(card.GetType(), RT.nth(cardsBack, 0));
            Assert.True(Util.equiv(cards, cardsBack));
        }

        [Fact]
        public void EveryDataSyncNamespaceLoadsAndTheSyncSourcesSupportTheirOps()
        {
            // Each namespace is required in this order, and a failed assertion reports the
            // namespace name as its message.
            string[] namespaces = { "nornerio.sync-game.utils", "nornerio.sync-game.impl", "nornerio.sync-game", "nornerio.data-sync.effect.request",
                "nornerio.data-sync.effect.protocol", "nornerio.data-sync.effect.protocol.http", "nornerio.data-sync.effect.protocol.sse",
                "nornerio.data-sync.effect.protocol.ws", "nornerio.data-sync.effect", "nornerio.data-sync.event", "nornerio.data-sync",
                "nornerio.data-sync.effect.connection.heartbeat.ws", "nornerio.data-sync.hyperlink-opener.data-sync",
                "nornerio.data-sync.sync-source.basic-ws.subscription", "nornerio.data-sync.sync-source.basic-ws.pull-response",
                "nornerio.data-sync.sync-source.basic-ws.handle-event", "nornerio.data-sync.sync-source.basic-ws",
                "nornerio.data-sync.sync-source.game", "nornerio.data-sync.sync-source.game-record", "nornerio.data-sync.sync-source.game-server",
                "nornerio.data-sync.sync-source.game-server-list", "nornerio.data-sync.sync-source.game-sse",
                "nornerio.data-sync.sync-source.server-event", "nornerio.data-sync.sync-source.report", "nornerio.data-sync.sync-source.prop" };
            foreach (string ns in namespaces)
            {
                Require(ns);
                Assert.True(RT.isLibLoaded(Symbol.intern(null, ns)), ns);
            }
            // a prop reply updates the kept entity where the request's pattern names keys, nested maps key by key
            object updated = Fn("nornerio.data-sync.sync-source.prop", "pattern-update").invoke(Read("{:a ? :b {:c ?}}"),
                Read("{:a 1 :b {:c 2 :d 3} :e 5}"), Read("{:a 10 :b {:c 20 :d 30} :e 50}"));
            // Worked example: the pattern names :a and :b :c, so :a becomes 10 and the nested :c
            // becomes 20; the unnamed :b :d stays 3 and :e stays 5.
            Assert.True(Util.equiv(Read("{:a 10 :b {:c 20 :d 3} :e 5}"), updated));
            object reply = Read("{:sync-result true :sync-data {&? {:prop/buy {:prop/id 1}}} :from-effect {}}");
            // fetch-resp reads the reply's :sync-data under the given op key :prop/buy and returns
            // the value wrapped in a vector.
            Assert.True(Util.equiv(Read("[{:prop/id 1}]"), Fn("nornerio.data-sync.sync-source.prop", "fetch-resp").invoke(reply, Keyword.intern("prop", "buy"))));
            // each op goes to the one source that supports it, and a source's system map joins the system map
            object sources = RT.vector(RT.var("nornerio.data-sync.sync-source.report", "sync-source").getRawRoot(),
                RT.var("nornerio.data-sync.sync-source.basic-ws", "sync-source").getRawRoot(),
                RT.var("nornerio.data-sync.sync-source.game-server-list", "sync-sources").getRawRoot(),
                RT.var("nornerio.data-sync.sync-source.game-server", "sync-source").getRawRoot(),
                RT.var("nornerio.data-sync.sync-source.prop", "sync-source").getRawRoot());
            Require("nornerio.client.db-context");
            // The data-sync system map is merged over the db-context one, so on a shared key the
            // data-sync entry wins.
            object sys = Core("merge", RT.var("nornerio.client.db-context", "system-map").getRawRoot(), Fn("nornerio.data-sync", "system-map").invoke(sources));
            // :f-sync-source maps an op id to the source handling it; that source's :support-op
            // map must contain the op.
            IFn source = (IFn)RT.get(sys, K("f-sync-source"));
            Assert.NotNull(RT.get(RT.get(source.invoke(Keyword.intern("op-id", "report")), K("support-op")), Keyword.intern("op-id", "report")));
            Assert.NotNull(RT.get(RT.get(source.invoke(Keyword.intern("op-id", "queue-status")), K("support-op")), Keyword.intern("op-id", "queue-status")));
            Assert.NotNull(RT.get(RT.get(source.invoke(Keyword.intern("op-id", "advance-game")), K("support-op")), Keyword.intern("op-id", "advance-game")));
            Assert.NotNull(RT.get(RT.get(source.invoke(Keyword.intern("op-id", "prop-buy")), K("support-op")), Keyword.intern("op-id", "prop-buy")));
            // An op that no source supports gives nil rather than throwing.
            Assert.Null(source.invoke(Keyword.intern("op-id", "no-such-op")));
            Assert.True(RT.booleanCast(Core("contains?", sys, K("ws-subscription"))));
            Assert.True(RT.booleanCast(Core("contains?", RT.get(sys, K("event-fns")), Keyword.intern("raw-op-id", "data-sync-resp"))));
        }

        [Fact]
        public void AWebsocketRequestGoesOverTheConnectionOfItsRequestAndReportsEitherWay()
        {
            Require("nornerio.data-sync.effect.protocol.ws");
            var results = new System.Collections.Generic.List<object>();
            object sent = null;
            // WebsocketDelegate.SendMessage's shape: (send conn req f-event f-exp), f-event with no argument once sent
            IFn send = new Fn4((conn, req, fEvent, fExp) =>
            {
                sent = conn;
                ((IFn)fEvent).invoke();
                ((IFn)fExp).invoke(new InvalidOperationException("not valid for communication"));
                return conn;
            });
            // f-get-sync-conn derives the connection from the request's :conn-id, so :basic-ws
            // gives the string "conn-:basic-ws".
            object context = RT.map(K("network-delegate"), RT.map(K("websocket"), RT.map(K("send"), send)),
                K("f-get-sync-conn"), new Fn1(req => "conn-" + RT.get(req, K("conn-id"))));
            object req = RT.map(K("network"), K("websocket"), Keyword.intern("network", "op"), K("send"), K("conn-id"), K("basic-ws"));
            // execute-sync-req returns the connection it sent over, and each report reaches the
            // callback as a map.
            object conn = Fn("nornerio.data-sync.effect.protocol", "execute-sync-req").invoke(req, context, new Fn1(r => { results.Add(r); return null; }));
            Assert.Equal("conn-:basic-ws", conn);
            Assert.Equal("conn-:basic-ws", sent);
            // The first report, from f-event, is success only: {:sync-result true}.
            Assert.True(Util.equiv(Read("{:sync-result true}"), results[0]));
            // The second report, from f-exp, is a failure carrying the exception's message under
            // :sync-data :ex-message.
            Assert.Equal(false, RT.get(results[1], K("sync-result")));
            Assert.Equal("not valid for communication", RT.get(RT.get(results[1], K("sync-data")), K("ex-message")));
        }

        /// <summary>What NetworkContext's HttpDelegate does with Best HTTP: (delegate req f-resp f-exp), 200 to f-resp.</summary>
        sealed class HttpDelegate : AFunction
        {
            public override object invoke(object req, object fResp, object fExp)
            {
                // The callback builds a status/body map, using -1 as the status when there is no
                // response object.
                var request = new HTTPRequest(new Uri((string)RT.get(req, K("url"))), HTTPMethods.Post, (r, resp) =>
                {
                    var data = RT.map(K("status"), (long)(resp?.StatusCode ?? -1), K("body"), resp?.DataAsText);
                    // Only a finished request with status 200 reaches f-resp; any other finished
                    // status goes to f-exp as bad-response with the status and body; every other
                    // state becomes http-error with :reason :unknown-exception.
                    if (r.State == HTTPRequestStates.Finished && resp.StatusCode == 200) ((IFn)fResp).invoke(data);
                    else if (r.State == HTTPRequestStates.Finished) ((IFn)fExp).invoke(new ExceptionInfo("bad-response", (IPersistentMap)data));
                    else ((IFn)fExp).invoke(new ExceptionInfo("http-error", (IPersistentMap)RT.map(K("reason"), K("unknown-exception"), K("exception"), r.Exception)));
                });
                // The EDN body is posted as UTF-8 raw bytes.
                request.RawData = Encoding.UTF8.GetBytes((string)RT.get(req, K("body")));
                request.AddHeader("Accept", "application/edn");
                // The bearer header is added only when :oauth-token is a string, which the login
                // event in System provides.
                if (RT.get(req, K("oauth-token")) is string token) request.AddHeader("authorization", "Bearer " + token);
                return request.Send();
            }
        }

        /// <summary>What NetworkContext's SSEDelegate does: each event's data to f-event.</summary>
        sealed class SseDelegate : AFunction
        {
            public override object invoke(object req, object fEvent, object fExp)
            {
                var source = new EventSource(new Uri((string)RT.get(req, K("url"))));
                // Each message's data string goes to f-event unparsed.
                source.OnMessage += (_, m) => ((IFn)fEvent).invoke(m.Data);
                source.OnError += (_, e) => ((IFn)fExp).invoke(new ExceptionInfo(e, (IPersistentMap)RT.map(K("error"), e)));
                source.Open();
                // The returned EventSource becomes the kept sync connection, which the
                // dispose-delegate in System later closes.
                return source;
            }
        }

        /// <summary>
        /// Fn1, Fn2 and Fn4 wrap C# lambdas as Clojure functions of one fixed arity each.
        /// </summary>
        sealed class Fn1 : AFunction
        {
            readonly Func<object, object> f;
            public Fn1(Func<object, object> f) { this.f = f; }
            public override object invoke(object a) { return f(a); }
        }

        sealed class Fn4 : AFunction
        {
            readonly Func<object, object, object, object, object> f;
            public Fn4(Func<object, object, object, object, object> f) { this.f = f; }
            public override object invoke(object a, object b, object c, object d) { return f(a, b, c, d); }
        }

        sealed class Fn2 : AFunction
        {
            readonly Func<object, object, object> f;
            public Fn2(Func<object, object, object> f) { this.f = f; }
            public override object invoke(object a, object b) { return f(a, b); }
        }

        /// <summary>A listener on a free port of 127.0.0.1 answering each request with respond.</summary>
        static HttpListener Listen(out string url, Action<HttpListenerContext> respond)
        {
            // Binding port 0 lets the OS choose a free loopback port, which is read back and then
            // released for the HttpListener.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port;
            var listener = new HttpListener();
            // An HttpListener prefix has to end with a slash.
            listener.Prefixes.Add(url + "/");
            listener.Start();
            // The background thread serves requests one at a time until GetContext throws after
            // the listener stops; the exception ends the loop quietly, and IsBackground keeps the
            // thread from holding the process open.
            new Thread(() => { try { while (true) respond(listener.GetContext()); } catch (Exception) { } }) { IsBackground = true }.Start();
            return listener;
        }

        static void Reply(HttpListenerContext c, int status, string body)
        {
            c.Response.StatusCode = status;
            byte[] b = Encoding.UTF8.GetBytes(body);
            c.Response.OutputStream.Write(b, 0, b.Length);
            // Closing the response sends it to the client.
            c.Response.Close();
        }

        /// <summary>A loop-frame system: the db, data-sync over the sources, hyperlinks, and the C# contexts of the test.</summary>
        static object System(object sources, object apiEvents)
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.data-sync");
            Require("nornerio.data-sync.hyperlink-opener.data-sync");
            // the protocols are loaded by the client's top, as its ns form requires them
            Require("nornerio.data-sync.effect.protocol.http");
            Require("nornerio.data-sync.effect.protocol.sse");
            // f-now always returns 1000, so every time recorded in the db is 1000, as the SSE test
            // expects.
            object contexts = RT.map(K("http-delegate"), new HttpDelegate(), K("sse-delegate"), new SseDelegate(),
                K("f-now"), Core("constantly", 1000L),
                // an api event no one listens to is an :invalid-event for the :exception effect, which the client logs
                K("effect-fns"), RT.map(K("exception"), new Fn2((_, e) => null)),
                K("context"), RT.map(K("dispose-delegate"), new Fn1(c => { ((EventSource)c).Close(); return null; })),
                K("event-fns"), Core("merge", apiEvents, RT.map(Keyword.intern("event-id", "login"),
                    new Fn2((_, e) => Read("{:db-tx [[:db/assoc-in [:auth] {:oauth \"tok\" :username \"u1\"}]]}")),
                    Keyword.intern("event-id", "stop"), new Fn2((_, e) => RT.map(K("stop-data-sync"), RT.vector(RT.get(e, K("effect"))))))));
            // the db's system map is a fun-map, and first: the merged system stays one
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(RT.var("nornerio.client.db-context", "system-map").getRawRoot(),
                Fn("nornerio.data-sync", "system-map").invoke(sources), RT.var("nornerio.hyperlink", "system-map").getRawRoot(), contexts);
            // Logging in writes :auth with token "tok" and user "u1" before the system is
            // returned, so every later request carries them.
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, RT.map(K("event-id"), Keyword.intern("event-id", "login")));
            return system;
        }

        static void Sync(object system, object effect)
        {
            // A data-sync hyperlink wrapping a vector holding only this one effect; opening it
            // starts the sync.
            object link = RT.map(Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "data-sync"), K("data-sync"), RT.vector(effect));
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, RT.map(K("event-id"), Keyword.intern("event-id", "open-hyperlink"), K("hyperlink"), link));
        }

        /// <summary>
        /// Derefs the system, takes its :db-kv function and applies it to the path as separate
        /// arguments.
        /// </summary>
        static object DbKv(object system, params object[] path) { return ((IFn)RT.get(Core("deref", system), K("db-kv"))).applyTo(RT.seq(path)); }

        static object WaitFor(Func<object> read)
        {
            // Polls up to 200 times, 50 ms apart (about 10 seconds), returning the first non-null
            // value, or null on timeout.
            for (int i = 0; i < 200; i++) { object v = read(); if (v != null) return v; Thread.Sleep(50); }
            return null;
        }

        [Fact]
        public void AnOpGoesOutOverHttpAndItsResponseReachesTheDb()
        {
            string seen = null;
            using var listener = Listen(out string url, c =>
            {
                // Records the method, authorization header and body so the outgoing request can be
                // checked after the reply.
                seen = c.Request.HttpMethod + " " + c.Request.Headers["authorization"] + " " + new System.IO.StreamReader(c.Request.InputStream).ReadToEnd();
                Reply(c, 200, "[{:server/name \"s1\" :url \"" + "http://127.0.0.1:1\"}]");
            });
            Require("nornerio.data-sync.sync-source.game-server-list");
            object system = System(RT.var("nornerio.data-sync.sync-source.game-server-list", "sync-sources").getRawRoot(), PersistentArrayMap.EMPTY);
            Sync(system, RT.map(K("op-id"), Keyword.intern("op-id", "game-server-list"), K("url"), url));
            object servers = WaitFor(() => DbKv(system, K("data-sync-source"), K("game-server-source"), K("servers")));
            Assert.True(Util.equiv(Read("[{:server/name \"s1\" :url \"http://127.0.0.1:1\"}]"), servers));
            // The request goes out as a POST with the login token and an EDN body keyed by the op
            // name.
            Assert.Equal("POST Bearer tok {:game-server-list nil}", seen);
        }

        [Fact]
        public void AFailedRequestReachesTheErrorPath()
        {
            using var listener = Listen(out string url, c => Reply(c, 500, "{:error :busy}"));
            // A BlockingCollection is used because the failure arrives on the HTTP callback thread
            // while the test waits on its own.
            var results = new BlockingCollection<object>();
            // Registered as the api event for :op-id/game-server-list, so the failed response is
            // delivered here.
            object onList = new Fn2((_, e) => { results.Add(e); return null; });
            Require("nornerio.data-sync.sync-source.game-server-list");
            object system = System(RT.var("nornerio.data-sync.sync-source.game-server-list", "sync-sources").getRawRoot(),
                RT.map(Keyword.intern("op-id", "game-server-list"), onList));
            Sync(system, RT.map(K("op-id"), Keyword.intern("op-id", "game-server-list"), K("url"), url));
            Assert.True(results.TryTake(out object failed, 10000));
            Assert.Equal(false, RT.get(failed, K("sync-result")));
            Assert.True(Util.equiv(Read("{:error :busy}"), RT.get(failed, K("sync-data"))));
            // The status is stored as a long, from the cast in HttpDelegate.
            Assert.Equal(500L, RT.get(RT.get(failed, K("http-response")), K("status")));
            // :from-user comes from the username written at login.
            Assert.Equal("u1", RT.get(failed, K("from-user")));
            // A failed response writes no server list into the db.
            Assert.Null(DbKv(system, K("data-sync-source"), K("game-server-source"), K("servers")));
            // no server at all: the request fails as an http error
            listener.Stop();
            Sync(system, RT.map(K("op-id"), Keyword.intern("op-id", "game-server-list"), K("url"), url));
            Assert.True(results.TryTake(out object refused, 10000));
            Assert.Equal(false, RT.get(refused, K("sync-result")));
            // With nothing listening, the request never finishes, so HttpDelegate reports
            // :unknown-exception.
            Assert.Equal(K("unknown-exception"), RT.get(RT.get(refused, K("http-response")), K("reason")));
        }

        [Fact]
        public void AnSseStreamDeliversAGameEventIntoTheSystem()
        {
            using var listener = Listen(out string url, c =>
            {
                // The handler writes one event and never closes the response, so the stream stays
                // open until the client closes it.
                c.Response.ContentType = "text/event-stream";
                byte[] b = Encoding.UTF8.GetBytes("data: {:event/type :queue-succ :in-games [7]}\n\n");
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.OutputStream.Flush();
            });
            Require("nornerio.data-sync.sync-source.game-sse");
            object system = System(RT.var("nornerio.data-sync.sync-source.game-sse", "sync-source").getRawRoot(), PersistentArrayMap.EMPTY);
            object effect = RT.map(K("op-id"), Keyword.intern("op-id", "register-game-events"), K("url"), url);
            Sync(system, effect);
            object status = WaitFor(() => DbKv(system, K("game-status"), "u1"));
            // A :queue-succ event sets the user's game status with the time from f-now.
            Assert.True(Util.equiv(Read("{:in-games [7] :time 1000}"), status));
            // The same event also records that user "u1" is no longer in the queue.
            Assert.True(Util.equiv(Read("{:in-queue false :time 1000}"), DbKv(system, K("multi-queue-status"), "u1")));
            // stopping the sync disposes of the stream and forgets it
            var stream = (EventSource)DbKv(system, K("sync-conn"), Keyword.intern("op-id", "register-game-events"));
            // The stop event returns :stop-data-sync for this effect, which disposes of the
            // connection through the dispose-delegate.
            Fn("nornerio.loop-frame", "dispatch!").invoke(system, RT.map(K("event-id"), Keyword.intern("event-id", "stop"), K("effect"), effect));
            // Closing or Closed both count, as the close may still be in progress.
            Assert.True(stream.State >= States.Closing);
            Assert.Null(DbKv(system, K("sync-conn"), Keyword.intern("op-id", "register-game-events")));
        }
    }
}
