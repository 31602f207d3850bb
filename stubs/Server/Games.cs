// The server stand-in's Clojure games (not the real game servers): the fields of each game type (ids 1..99, global
// queue), a match as soon as the user queues (the other seats are robots), the user's game-events stream, and the game
// ops. Each game is computed with the project's own rules (setup-game, -next-acts, -advance, -robot-move of
// norsavel.game-protocols.game); the game object and every move, numbered from 1, go out record-compressed
// (nornerio.sync-game) as the client decodes them. On the user's turn his countdown runs; when he lets it pass, the
// server, his trustee, marks him managed and plays the rules' move for him until he cancels it. At the end each seat's
// final score goes out as the game's money change.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Games
    {
        const string G = "norsavel.game-protocols.game";
        const string Sync = "nornerio.sync-game";

        /// <summary>The Clojure games' fields: id, game type (as setup-game knows it), name, the props setup-game takes.</summary>
        static readonly (long id, string type, string name, string props)[] Kinds =
        {
            (1, "gd", "gd-1", "{:game-type :gd :rules {:level-card-num :2 :curr-camp #{0 2} :camps-level {#{0 2} :2 #{1 3} :2}}}"),
            (2, "big-two", "big-two-1", "{:game-type :big-two :rules {:nb-players 4 :shuffle? true}}"),
            (3, "eqw", "eqw-1", "{:game-type :eqw}"),
            (4, "sdh", "sdh-1", "{:game-type :sdh}"),
            (5, "edh", "edh-1", "{:game-type :edh}"),
            (6, "prisavio", "prisavio-1", "{:game-type :prisavio}"),
        };

        public sealed class Game
        {
            public long Id;
            public string User;
            public object Field, Usernames, State, Initial;
            public string Type;
            public string FieldId;
            /// <summary>The operations applied so far: operation n is Ops[n - 1].</summary>
            public readonly List<object> Ops = new List<object>();
            /// <summary>The money changes pushed (the game's result at its end).</summary>
            public readonly List<object> Money = new List<object>();
            public bool Ready, Over, Managed;
            /// <summary>The countdown of the user's turn now, null when it is not his.</summary>
            public object Countdown;
        }

        /// <summary>How long the user's turn lasts before the server plays the rules' move for him and marks him managed.</summary>
        public static int TurnMs = 15000;

        /// <summary>The user's seat: the first; the others are robots.</summary>
        const long UserSeat = 0;

        static long lastGameId;
        static readonly ConcurrentDictionary<long, Game> games = new();
        /// <summary>The game each user is in now.</summary>
        static readonly ConcurrentDictionary<string, Game> playing = new();
        static readonly ConcurrentDictionary<string, bool> queued = new();
        static readonly ConcurrentDictionary<string, List<Sse>> streams = new();

        static string Url => "https://" + GameServers.Host;
        static Keyword K(string name) => Clj.Keyword(name);
        static IFn Fn(string ns, string name) => (IFn)RT.var(ns, name).getRawRoot();
        static object Gp(string method, params object[] args) => Fn(G, method).applyTo(RT.seq(args));
        static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static void Register(StandIn server)
        {
            Clj.Boot(Clj.Mode._JIT);
            foreach (var ns in new[] { Sync, "nornerio.gd-api", "nornerio.gd.robot", "norsavel.big-two-api", "nornerio.eqw-api" })
                Clj.Require(ns);
            foreach (var kind in Kinds)
                server.Store.Fields.Enqueue($"{{:field/id \"{kind.id}\" :field/name \"{kind.name}\" :field/game-type :{kind.type} :field/global-queue? true"
                    + $" :field/bet-count 1 :field/enter-limit 0 :field/max-player 4 :field/player-count 0 :field/sort-index {kind.id}"
                    + $" :server/address \"127.0.0.1\" :server/port {server.Port} :server/login-auto-queue? false}}");
            server.Map(GameServers.Host, "GET", "/game-events", call => Events(server, call));
            GameServers.Ops["queue-status"] = (call, args) => call.Edn(200, "{:in-queue " + (call.User != null && queued.ContainsKey(call.User) ? "true" : "false") + "}");
            GameServers.Ops["start-multi-queue"] = StartQueue;
            GameServers.Ops["cancel-multi-queue"] = (call, args) =>
            {
                if (call.User != null) queued.TryRemove(call.User, out _);
                return call.Edn(200, "{}");
            };
            GameServers.Ops["in-games"] = (call, args) =>
            {
                object inGames = call.User != null && playing.TryGetValue(call.User, out var game) ? RT.vector(InGame(game)) : PersistentVector.EMPTY;
                return Answer(call, RT.map(K("in-games"), inGames, Symbol.intern("&?"), RT.map(K("in-games"), inGames)));
            };
            GameServers.Ops["ready"] = (call, args) => WithGame(call, args, game =>
            {
                bool first = !game.Ready;
                game.Ready = true;
                if (first) Task.Run(() => PlayRobots(call.Server, game));
                return Answer(call, Of("ready", RT.map(K("pos"), UserSeat, K("ready?"), true, K("timestamp"), Now)));
            });
            GameServers.Ops["advance-game"] = Advance;
            GameServers.Ops["game-ops"] = (call, args) => WithGame(call, args, game =>
            {
                long from = RT.get(args, K("sn")) is object sn ? Util.ConvertToLong(sn) : 1;
                return Answer(call, Of("ops-from", RT.map(K("operations"), RT.vector(game.Ops.Skip((int)Math.Max(0, from - 1)).ToArray()))));
            });
            GameServers.Ops["game-latest"] = (call, args) => WithGame(call, args, game => Answer(call, Of("latest-game",
                RT.map(K("latest-op"), game.Ops.LastOrDefault(), K("ready"), RT.map(UserSeat, game.Ready), K("managed"), RT.map(UserSeat, game.Managed),
                    K("countdown"), game.Countdown, K("timestamp"), Now))));
            GameServers.Ops["game-money-changes"] = (call, args) => WithGame(call, args, game => Answer(call, Of("game-money-changes", RT.vector(game.Money.ToArray()))));
            GameServers.Ops["managed"] = (call, args) => WithGame(call, args, game =>
            {
                // The user takes his turns back (or gives them): told to the stream; a turn of his now gets its countdown anew.
                bool managed = RT.booleanCast(RT.get(args, K("managed?")));
                object answer = Managed(game, managed);
                if (!managed && game.Countdown != null) Countdown(call.Server, game);
                return Answer(call, Of("managed", answer));
            });
        }

        static object Managed(Game game, bool managed)
        {
            game.Managed = managed;
            object state = RT.map(K("pos"), UserSeat, K("managed?"), managed, K("timestamp"), Now);
            Push(game, "managed", state);
            return state;
        }

        /// <summary>The user's game-events stream: kept open with a comment every 5 s until the client goes.</summary>
        static async Task Events(StandIn server, Call call)
        {
            string user = call.User;
            if (user == null)
            {
                await call.Edn(401, "{:reason :unauthorized}");
                return;
            }
            var sse = call.OpenSse();
            var list = streams.GetOrAdd(user, _ => new List<Sse>());
            lock (list) list.Add(sse);
            await sse.Comment("ok");
            while (!sse.Closed && !server.Stopping.IsCancellationRequested)
            {
                try { await Task.Delay(5000, server.Stopping); } catch (TaskCanceledException) { }
                await sse.Comment("ping");
            }
            lock (list) list.Remove(sse);
            sse.Close();
        }

        /// <summary>Pushes an event (record-compressed) to every stream of the user.</summary>
        static void Push(string user, object ev)
        {
            if (!streams.TryGetValue(user, out var list)) return;
            string text = Text(ev);
            Sse[] open;
            lock (list) open = list.ToArray();
            foreach (var sse in open) sse.Event(text).Wait();
        }

        /// <summary>Pushes the state to the game's user as an event of the type, with the game's id.</summary>
        static void Push(Game game, string type, object state) => Push(game.User, RT.assoc(RT.assoc(state, Clj.Keyword("event", "type"), K(type)), K("game-id"), game.Id));

        static string Text(object form) => (string)Fn("clojure.core", "pr-str").invoke(Fn(Sync, "record-in-form->string").invoke(form));

        static Task Answer(Call call, object data) => call.Edn(200, Text(data));

        /// <summary>`{&amp;? {key value}}`, the shape the game ops answer in.</summary>
        static object Of(string key, object value) => RT.map(Symbol.intern("&?"), RT.map(K(key), value));

        static Task WithGame(Call call, object args, Func<Game, Task> f)
        {
            object id = RT.get(args, K("game-id"));
            if (id == null || !games.TryGetValue(Util.ConvertToLong(id), out var game) || game.User != call.User)
                return call.Edn(400, "{:reason :game-not-exist}");
            lock (game) return f(game);
        }


        static object InGame(Game game) => RT.map(K("game-id"), game.Id, K("game-type"), K(game.Type), K("field-id"), game.FieldId, K("field"), game.Field,
            K("server-url"), Url, K("usernames"), game.Usernames, K("state"), game.Initial);

        static async Task StartQueue(Call call, object args)
        {
            string user = call.User;
            if (user == null)
            {
                await call.Edn(401, "{:reason :unauthorized}");
                return;
            }
            if (playing.TryGetValue(user, out var now))
            {
                await call.Edn(400, Text(RT.map(K("reason"), K("user-in-game-now"), K("in-games"), RT.vector(InGame(now)))));
                return;
            }
            // The fields the user queues in, his first choice (the lowest :field/priority) first; he is matched in the first one held.
            var ids = ((System.Collections.IEnumerable)RT.get(args, Clj.Keyword("field", "ids")) ?? new object[0]).Cast<object>()
                .OrderBy(f => f is IPersistentMap && RT.get(f, Clj.Keyword("field", "priority")) is object p ? Util.ConvertToLong(p) : 0)
                .Select(f => (f is IPersistentMap ? RT.get(f, Clj.Keyword("field", "id")) : f)?.ToString()).ToList();
            var kind = ids.Select(id => Kinds.FirstOrDefault(k => k.id.ToString() == id)).FirstOrDefault(k => k.type != null);
            if (kind.type == null)
            {
                await call.Edn(400, "{:reason :field-not-exist}");
                return;
            }
            queued[user] = true;
            await call.Edn(200, "{}");
            _ = Task.Run(async () =>
            {
                await Task.Delay(500);
                if (queued.TryRemove(user, out _)) Match(call.Server, user, kind);
            });
        }

        /// <summary>The user and robots at one table: the game set up by the rules, pushed to the user as queue-succ.</summary>
        static void Match(StandIn server, string user, (long id, string type, string name, string props) kind)
        {
            object state = Gp("setup-game", Clj.Read(kind.props));
            int count = RT.intCast(Gp("-player-count", state));
            var game = new Game
            {
                Id = Interlocked.Increment(ref lastGameId), User = user, Type = kind.type, FieldId = kind.id.ToString(), State = state, Initial = state,
                Usernames = RT.vector(Enumerable.Range(0, count).Select(i => (object)(i == 0 ? user : "robot-" + i)).ToArray()),
                Field = Clj.Read(server.Store.Fields.First(f => f.StartsWith("{:field/id \"" + kind.id + "\" "))),
            };
            games[game.Id] = game;
            playing[user] = game;
            object entry = InGame(game);
            server.Log($"game {game.Id} ({game.Type}): {user} and {count - 1} robots");
            Push(game, "queue-succ", RT.assoc(entry, K("in-games"), RT.vector(entry)));
        }

        /// <summary>Applies the move as operation sn + 1 and pushes it; at the end, the game-finish.</summary>
        static object Apply(StandIn server, Game game, object pos, object move)
        {
            object next = Gp("-advance", game.State, move);
            object op = RT.map(K("sn"), (long)game.Ops.Count + 1, K("pos"), pos, K("op"), move, K("opts"), move, K("timestamp"), Now);
            game.State = next;
            game.Ops.Add(op);
            game.Countdown = null;
            bool end = !game.Over && RT.booleanCast(Gp("-end?", next));
            if (end)
            {
                // The result: each seat's final score as its money change (the balances, none held here, stay as they are), pushed
                // before the last operation so its perform shows it.
                object final = RT.get(Gp("-score", next), K("final"));
                object change = RT.map(Clj.Keyword("event", "type"), K("game-money-change"), K("game-id"), game.Id, K("sn"), RT.get(op, K("sn")),
                    K("score-type"), K("game-finish"), K("timestamp"), Now, K("users-change"), RT.vector(Enumerable.Range(0, RT.count(game.Usernames)).Select(i => (object)RT.map(
                        K("username"), RT.nth(game.Usernames, i), K("score"), RT.nth(final, i), K("real-delta"), RT.nth(final, i), K("before-balance"), 0L, K("after-balance"), 0L)).ToArray()));
                game.Money.Add(change);
                Push(game.User, change);
            }
            Push(game.User, RT.map(Clj.Keyword("event", "type"), K("game-operation"), K("game-id"), game.Id, K("timestamp"), Now, K("operation"), op));
            if (end)
            {
                game.Over = true;
                server.Log($"game {game.Id} ({game.Type}) over at operation {game.Ops.Count}");
                playing.TryRemove(new KeyValuePair<string, Game>(game.User, game));
                Push(game.User, RT.map(Clj.Keyword("event", "type"), K("game-finish"), K("game-id"), game.Id, K("in-games"), PersistentVector.EMPTY));
                // The user's record of it: the queue success with the players, then each operation, as the stream sent them.
                object users = RT.vector(((System.Collections.IEnumerable)game.Usernames).Cast<object>().Select(u => (object)RT.map(K("username"), u, K("balance"), 0L)).ToArray());
                Records.Played(game.User, game.Id.ToString(), UserSeat, game.Type, Text(RT.vector(game.Ops.Select(o => (object)RT.map(Clj.Keyword("event", "type"), K("game-operation"), K("game-id"), game.Id,
                    K("timestamp"), RT.get(o, K("timestamp")), K("operation"), o)).Prepend(RT.assoc(RT.assoc(InGame(game), Clj.Keyword("event", "type"), K("queue-succ")), K("users"), users)).ToArray())));
            }
            return op;
        }

        /// <summary>The seat to act next other than the user's, or the user's when the rules' move for him is labelled :auto
        /// (a move that is not his to choose, which a game server plays); null at the end.</summary>
        static object NextRobot(Game game)
        {
            if (RT.booleanCast(Gp("-end?", game.State))) return null;
            foreach (var seat in Seats(game))
                if (!Util.equiv(seat, UserSeat) || Util.equiv(K("auto"), RT.get(Gp("-robot-move", game.State, seat, null), K("label")))) return seat;
            return null;
        }

        static IEnumerable<object> Seats(Game game) =>
            ((System.Collections.IEnumerable)Fn("clojure.core", "keys").invoke(Gp("-next-acts", game.State)) ?? new object[0]).Cast<object>();

        /// <summary>The robots play their moves until the user is to act or the game ends.</summary>
        static void PlayRobots(StandIn server, Game game)
        {
            lock (game)
                try
                {
                    for (object pos; (pos = NextRobot(game)) != null;)
                        Apply(server, game, pos, Gp("-robot-move", game.State, pos, null));
                    if (!game.Over && Seats(game).Any(s => Util.equiv(s, UserSeat))) Countdown(server, game);
                }
                catch (Exception e)
                {
                    server.Log($"game {game.Id}: the robots stopped: {e}");
                }
        }

        /// <summary>The user's turn: its countdown pushed (none while he is managed); when it passes with the turn still his, the server marks
        /// him managed and plays the rules' move for him, then the robots go on.</summary>
        static void Countdown(StandIn server, Game game)
        {
            long now = Now;
            int ms = game.Managed ? Rooms.RoomServer.RobotMs : TurnMs;
            object countdown = game.Countdown = RT.map(K("sn"), (long)game.Ops.Count, K("poss"), RT.vector(UserSeat), K("start-at"), now, K("timestamp"), now, K("countdown-ms"), (long)ms);
            if (!game.Managed) Push(game, "countdown", countdown);
            Task.Run(async () =>
            {
                await Task.Delay(ms);
                lock (game)
                {
                    if (game.Countdown != countdown) return;
                    try
                    {
                        if (!game.Managed) Managed(game, true);
                        Apply(server, game, UserSeat, Gp("-robot-move", game.State, UserSeat, null));
                    }
                    catch (Exception e)
                    {
                        server.Log($"game {game.Id}: the trustee stopped: {e}");
                        return;
                    }
                }
                PlayRobots(server, game);
            });
        }

        /// <summary>Whether the rules' possible moves for the seat hold one of the move's act (and combination type, where they name one);
        /// a pass of no cards is the rules' move of no cards where they offer it only as a next act (Big Two's :pass beside :play).</summary>
        static bool Offered(Game game, object seat, object move)
        {
            object combi = RT.get(RT.get(move, K("combi-type")), K("combi-type"));
            bool pass = Util.equiv(K("pass"), RT.get(move, K("act"))) && RT.seq(RT.get(move, K("cards"))) == null;
            return ((System.Collections.IEnumerable)Gp("-possible-moves", game.State, seat) ?? new object[0]).Cast<object>().Any(m =>
                (Util.equiv(RT.get(m, K("act")), RT.get(move, K("act"))) || pass && RT.get(m, K("act")) != null && RT.seq(RT.get(m, K("cards"))) == null)
                && (RT.get(m, K("combi-type")) == null || Util.equiv(RT.get(RT.get(m, K("combi-type")), K("combi-type")), combi)));
        }

        /// <summary>The user's move: sn must be the next, and the rules must take it; else it is refused (400 :invalid-move).</summary>
        static Task Advance(Call call, object args)
        {
            args = Fn(Sync, "string-in-form->record").invoke(args);
            return WithGame(call, args, game =>
            {
                object seat = UserSeat;
                object move = RT.assoc(RT.get(args, K("move")), K("pos"), seat);
                object op;
                try
                {
                    if (game.Over || !Util.equiv(RT.get(args, K("sn")), (long)game.Ops.Count + 1) || !Seats(game).Any(s => Util.equiv(s, seat)))
                        throw new InvalidOperationException("not the user's turn");
                    if (!Offered(game, seat, move))
                        throw new InvalidOperationException("a move the rules do not offer");
                    op = Apply(call.Server, game, seat, move);
                }
                catch (Exception e)
                {
                    call.Server.Log($"game {game.Id}: refused {Fn("clojure.core", "pr-str").invoke(move)}: {e.Message}");
                    return call.Edn(400, "{:reason :invalid-move}");
                }
                Task.Run(() => PlayRobots(call.Server, game));
                return Answer(call, Of("advance", RT.map(K("operation"), op, K("countdown"), null)));
            });
        }
    }
}
