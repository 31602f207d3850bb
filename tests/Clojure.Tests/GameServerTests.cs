using System;
using System.Linq;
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
    public class GameServerTests
    {
        const string G = "norsavel.game-protocols.game";
        const string Flow = "nornerio.integrated-client.design.game.game-flow";

        /// <summary>The player's main thread: answers and events reach the system one at a time, as Best HTTP delivers them in Unity.</summary>
        static readonly object Main = new object();

        /// <summary>Sends a request meant for url's host to the stand-in, as the transports do under STANDIN_SERVER.</summary>
        static HTTPRequest To(Server.StandIn server, object url, HTTPMethods method, OnRequestFinishedDelegate done)
        {
            var uri = new Uri((string)url);
            var request = new HTTPRequest(new Uri(server.Url + uri.PathAndQuery), method, done);
            request.SetHeader("X-Original-Host", uri.Authority);
            return request;
        }

        /// <summary>NetworkContext's HttpDelegate: (delegate req f-resp f-exp), 200 to f-resp, any other answer to f-exp.</summary>
        sealed class HttpDelegate : AFunction
        {
            internal Server.StandIn Server;
            public override object invoke(object req, object fResp, object fExp)
            {
                var request = To(Server, RT.get(req, K("url")), HTTPMethods.Post, (r, resp) =>
                {
                    var data = RT.map(K("status"), (long)(resp?.StatusCode ?? -1), K("body"), resp?.DataAsText);
                    lock (Main)
                        if (r.State == HTTPRequestStates.Finished && resp.StatusCode == 200) ((IFn)fResp).invoke(data);
                        else ((IFn)fExp).invoke(new ExceptionInfo("bad-response", (IPersistentMap)data));
                });
                request.RawData = Encoding.UTF8.GetBytes((string)RT.get(req, K("body")));
                request.SetHeader("authorization", "Bearer " + RT.get(req, K("oauth-token")));
                return request.Send();
            }
        }

        /// <summary>NetworkContext's SSEDelegate: each event's data to f-event, the user's token on the stream.</summary>
        sealed class SseDelegate : AFunction
        {
            internal Server.StandIn Server;
            public override object invoke(object req, object fEvent, object fExp)
            {
                var uri = new Uri((string)RT.get(req, K("url")));
                var source = new EventSource(new Uri(Server.Url + uri.PathAndQuery));
                source.InternalRequest.SetHeader("X-Original-Host", uri.Authority);
                source.InternalRequest.SetHeader("authorization", "Bearer " + RT.get(req, K("oauth-token")));
                source.OnMessage += (_, m) => { lock (Main) ((IFn)fEvent).invoke(m.Data); };
                source.Open();
                return source;
            }
        }

        sealed class VarArgs : RestFn
        {
            readonly Func<object[], object> f;
            public VarArgs(Func<object[], object> f) { this.f = f; }
            public override object doInvoke(object args) { return f(RT.toArray(args) ?? new object[0]); }
        }

        static object Gp(string method, params object[] args) { return Fn(G, method).applyTo(RT.seq(args)); }
        static Keyword Q(string ns, string name) { return Keyword.intern(ns, name); }

        static object Wait(Func<object> read, int ms = 20000)
        {
            for (int i = 0; i < ms / 20; i++) { object v = read(); if (RT.booleanCast(v)) return v; Thread.Sleep(20); }
            return null;
        }

        /// <summary>
        /// The client's own system over the stand-in: the user logs in, queues on the field, is matched with robots, the game
        /// object and each operation are applied by the game flow, the user plays the rules' move on each turn (first one
        /// out of turn, which is refused), the robots answer, and the game ends.
        /// </summary>
        [Theory]
        [InlineData(1L, "gd")]
        [InlineData(2L, "big-two")]
        [InlineData(3L, "eqw")]
        public void AQueuedUserIsMatchedWithRobotsAndPlaysTheGameToItsEnd(long fieldId, string type)
        {
            Require("nornerio.integrated-client");
            using var server = Server.StandIn.Start();
            var queued = new System.Collections.Concurrent.BlockingCollection<object>();
            string user = "games-" + type;
            server.Store.Register(user, "x");
            string token = server.Store.IssueToken(user);
            // The C# contexts as the app passes them, their UI and user-profile functions answering nothing.
            IFn now = new VarArgs(a => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()), none = new VarArgs(a => null);
            object system = Fn("nornerio.integrated-client", "mk-system").invoke(RT.map(K("http-delegate"), new HttpDelegate { Server = server },
                K("sse-delegate"), new SseDelegate { Server = server }, K("f-now"), now, K("f-real-time"), now, K("f-game-time"), now, K("f-load-store"), none,
                K("f-exception->user-msg"), new VarArgs(a => "refused"), Q("design", "f-user-out-card-effect"), none, Q("design", "f-poker-face-style"), new VarArgs(a => Q("poker-face-style.type", "landscape")),
                Q("design", "f-user-gender"), none, Q("design", "f-user-region-id"), none, Q("design", "f-gender->audio-tag"), none,
                K("effect-fns"), RT.map(K("open-legacy-hyperlink"), none, K("exception"), none),
                K("context"), RT.map(K("dispose-delegate"), new VarArgs(a => { ((EventSource)a[0]).Close(); return null; }),
                    K("dispatch-event"), new VarArgs(a => { try { queued.Add(a[0]); } catch (InvalidOperationException) { } return null; }))));
            IFn loopDispatch = Fn("nornerio.loop-frame", "dispatch!");
            IFn dispatch = new VarArgs(a => { lock (Main) return loopDispatch.invoke(a[0], a[1]); });
            // The events an effect dispatches run after the event that gave them, one at a time, as CljSystem's queue runs them.
            new Thread(() => { foreach (object e in queued.GetConsumingEnumerable()) dispatch.invoke(system, e); }) { IsBackground = true }.Start();
            Func<object[], object> db = path => { lock (Main) return ((IFn)RT.get(Core("deref", system), K("db-kv"))).applyTo(RT.seq(path)); };
            Action<string> open = edn => dispatch.invoke(system, RT.map(K("event-id"), Q("event-id", "open-hyperlink"), K("hyperlink"), Read(edn)));
            try
            {
                string url = "https://" + Server.GameServers.Host;
                dispatch.invoke(system, Read("{:event-id :event-id/auth-update :username \"" + user + "\" :token \"" + token + "\"}"));
                open("{:hyperlink/type :hyperlink.type/db :db/update {:data-sync-source {:game-server-source {:servers [{:server/url \"" + url + "\"} {:field/id " + fieldId + " :server/url \"" + url + "\"}]}}}}");
                dispatch.invoke(system, Read("{:event-id :event-id/login-success :username \"" + user + "\"}"));
                Assert.NotNull(Wait(() => db(new object[] { K("sync-conn"), Q("op-id", "register-game-events") })));
                open("{:hyperlink/type :hyperlink.type/data-sync :data-sync [{:op-id :op-id/start-multi-queue :field/ids [{:field/id " + fieldId + " :field/priority 0}]}]}");

                // Matched: the game object arrives as the rules' record, the scene is opened and reports itself loaded.
                object gameId = Wait(() => Core("first", Core("keys", db(new object[] { K("game") }))));
                Assert.NotNull(gameId);
                object start = Wait(() => db(new object[] { K("game"), gameId, K("queue-succ") }));
                Assert.IsAssignableFrom<IRecord>(RT.get(start, K("state")));
                dispatch.invoke(system, RT.map(K("event-id"), Q("event-id", "scene-loaded"), K("scene-name"), Q("scene-name", "RoomScene"), K("game-type"), K(type)));

                bool triedRefused = false;
                for (int turn = 0; turn < 400; turn++)
                {
                    // The shown game catches up with every operation the server sent; then it ends, or it is the user's turn (a move the rules label :auto the server plays).
                    object shown = Wait(() =>
                    {
                        object s = db(new object[] { Q(Flow, "showed-game") });
                        object ops = db(new object[] { K("game"), gameId, K("game-operation") });
                        object last = Core("apply", Fn("clojure.core", "max"), 0L, Core("keys", ops));
                        return RT.get(s, K("sn")) != null && Numbers.gte(RT.get(s, K("sn")), last) && (RT.booleanCast(Gp("-end?", RT.get(s, K("state"))))
                            || RT.get(Gp("-next-acts", RT.get(s, K("state"))), 0L) != null
                            && !Util.equiv(K("auto"), RT.get(Gp("-robot-move", RT.get(s, K("state")), 0L, null), K("label")))) ? s : null;
                    });
                    Assert.NotNull(shown);
                    object state = RT.get(shown, K("state")), sn = RT.get(shown, K("sn"));
                    if (RT.booleanCast(Gp("-end?", state))) break;
                    if (!triedRefused)
                    {
                        // A move out of turn (an sn already played) is refused, and the client cancels its pre-out of a play.
                        triedRefused = true;
                        dispatch.invoke(system, RT.map(K("event-id"), Q("event-id", "open-hyperlink"), K("hyperlink"), RT.map(Q("hyperlink", "type"), Q("hyperlink.type", "game-advancer"),
                            K("game-id"), gameId, K("sn"), sn, K("move"), Gp("-robot-move", state, 0L, null))));
                        Assert.NotNull(Wait(() => db(new object[] { K("pre-out-cards") }) is var pre && (pre == null || RT.booleanCast(RT.get(pre, K("cancel")))) ? (object)true : null));
                    }
                    dispatch.invoke(system, RT.map(K("event-id"), Q("event-id", "open-hyperlink"), K("hyperlink"), RT.map(Q("hyperlink", "type"), Q("hyperlink.type", "game-advancer"),
                        K("game-id"), gameId, K("sn"), Numbers.inc(sn), K("move"), Gp("-robot-move", state, 0L, null))));
                    Assert.NotNull(Wait(() => Util.ConvertToLong(RT.get(db(new object[] { Q(Flow, "showed-game") }), K("sn")) ?? 0L) > Util.ConvertToLong(sn) ? (object)true : null));
                }
                object end = RT.get(db(new object[] { Q(Flow, "showed-game") }), K("state"));
                Assert.True(RT.booleanCast(Gp("-end?", end)));
                // The game-finish leaves the user in no game.
                Assert.NotNull(Wait(() => Util.equiv(PersistentVector.EMPTY, RT.get(db(new object[] { K("game-status"), user }), K("in-games"))) ? (object)true : null));
                if (type != "gd") return;

                // The game is in the user's records; replayed from them as the records screen does (the live game left), it starts from the game's state.
                string video = null;
                for (int i = 0; i < 20 && video == null; i++)
                {
                    // Its record is kept just after the game-finish goes out.
                    var records = To(server, "https://" + Server.Records.Host + "/", HTTPMethods.Post, (r, resp) => video = (string)System.Text.Json.Nodes.JsonNode.Parse(resp.DataAsText).AsArray().FirstOrDefault()?["video/data"] ?? "");
                    records.RawData = Encoding.UTF8.GetBytes("{:op :recent-records :params {:target-user/name \"" + user + "\"}}");
                    records.SetHeader("authorization", "Bearer " + token);
                    records.Send();
                    Wait(() => video);
                    if (video == "") { video = null; Thread.Sleep(200); }
                }
                Assert.NotNull(video);
                dispatch.invoke(system, RT.map(K("event-id"), Q(Flow, "clear-real-time-game-id"), K("game-id"), gameId));
                dispatch.invoke(system, RT.map(K("event-id"), Q("event-id", "start-replay"), K("user"), user, K("logs"), video));
                Assert.NotNull(Wait(() => db(new object[] { K("running-replay") })));
                dispatch.invoke(system, RT.map(K("event-id"), Q("game-flow", "game-joined-and-scene-ready")));
                // The operations after the first are timed from it, as the replay latches its start on the first state it holds.
                Assert.Equal(Q("cond-type", "after-game-time"), Wait(() => db(new object[] { Q("nornerio.perform", "perform"), Q("perform-id", "game-replay"), K("script"), K("timelines"), Q("game-timeline", "sn2:op"), K("start-cond"), K("cond-type") }), 5000));
            }
            finally
            {
                dispatch.invoke(system, Read("{:event-id :event-id/auth-update :username \"nobody\" :old-username \"" + user + "\"}"));
                queued.CompleteAdding();
            }
        }
    }
}
