// The server stand-in's game records (not the real service): gamerecord.example takes the old EDN payload
// `{:op ... :pull [...] :params {...}}` (or `:batch [...]`) and answers JSON. It keeps the records users upload or save,
// with each user's labels on them, and the recent games that the areas serving games report through Played; the
// Clojure record source's `recent-games` and `game-record-by-id` are answered on the game servers' host from the same.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Records
    {
        public const string Host = "gamerecord.example";

        sealed class Record
        {
            public string Id, Owner, GameId, GameType;
            public long Pos, CreatedAt;
            /// <summary>The record's fields as the client sent or the game server reported them (JSON values by key).</summary>
            public JsonObject Fields = new JsonObject();
            /// <summary>The labels each user put on it.</summary>
            public readonly ConcurrentDictionary<string, HashSet<string>> Labels = new(StringComparer.OrdinalIgnoreCase);
        }

        static readonly ConcurrentDictionary<string, Record> saved = new();
        static readonly ConcurrentDictionary<string, List<Record>> recent = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A game the user played through the stand-in, as its server reports it: it becomes one of the user's recent
        /// records (`record.type/new-game-video`, its video the game's EDN record text) until saved or cleared.
        /// </summary>
        public static void Played(string user, string gameId, long pos, string gameType, string videoData, long score = 0)
        {
            var record = new Record { Owner = user.ToLowerInvariant(), GameId = gameId, GameType = gameType, Pos = pos, CreatedAt = Now };
            record.Fields["record/type"] = "record.type/new-game-video";
            // The records name a game by its sign's letters (RecordData.GameSign): Big Two's is CDD.
            record.Fields["game/type"] = "game.type/" + (gameType == "big-two" ? "cdd" : gameType);
            record.Fields["game/server"] = GameServers.Host;
            record.Fields["video/data"] = WithStartState(videoData);
            record.Fields["game/score"] = score;
            record.Fields["game/player"] = record.Owner;
            record.Fields["game/finish-time"] = record.CreatedAt;
            // Its start: the first log's time (the record's length, from begin to finish); a record with no logs has none.
            record.Fields["game/begin-time"] = Each(Fn("nornerio.sync-game", "string-in-form->record").invoke(Clj.Read(videoData)))
                .Select(l => RT.get(l, Clj.Keyword("timestamp"))).OfType<long>().DefaultIfEmpty(record.CreatedAt).First();
            lock (recent) recent.GetOrAdd(record.Owner, _ => new List<Record>()).Add(record);
        }

        /// <summary>
        /// The game's record as the replay reads it (game-replay's log->perform): before the first operation, the game's setup
        /// (operation 0, act :setup, as the game flow shows a joined game first), its :opts carrying the queue success's state,
        /// which the replay starts from; the setup opens the replay's perform, as a deal does (Big Two has no deal act).
        /// </summary>
        static string WithStartState(string videoData)
        {
            object logs = Fn("nornerio.sync-game", "string-in-form->record").invoke(Clj.Read(videoData));
            object start = RT.get(Each(logs).FirstOrDefault(l => Clj.Equiv(RT.get(l, K("event", "type")), Clj.Keyword("queue-succ"))), Clj.Keyword("state"));
            int first = Each(logs).TakeWhile(l => !Clj.Equiv(RT.get(l, K("event", "type")), Clj.Keyword("game-operation"))).Count();
            if (start == null || first == RT.count(logs)) return videoData;
            object setup = RT.assoc(RT.nth(logs, first), Clj.Keyword("operation"), RT.map(Clj.Keyword("sn"), 0L, Clj.Keyword("op"), RT.map(Clj.Keyword("act"), Clj.Keyword("setup")),
                Clj.Keyword("opts"), RT.map(Clj.Keyword("act"), Clj.Keyword("setup"), Clj.Keyword("state"), start)));
            return Clj.PrnStr(Fn("nornerio.sync-game", "record-in-form->string").invoke(RT.vector(Each(logs).Take(first).Append(setup).Concat(Each(logs).Skip(first)).ToArray())));
        }

        /// <summary>How many games the user played since <paramref name="since"/> (epoch ms), as their servers reported them.</summary>
        public static int PlayedSince(string user, long since)
        {
            lock (recent) return recent.TryGetValue(user, out var list) ? list.Count(r => r.CreatedAt >= since) : 0;
        }

        /// <summary>How many records the user holds (saved or uploaded): what the rank board counts.</summary>
        public static int CountOf(string user) => saved.Values.Count(r => string.Equals(r.Owner, user, StringComparison.OrdinalIgnoreCase));

        static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        static Keyword K(string ns, string name) => Clj.Keyword(ns, name);
        static IFn Fn(string ns, string name) => (IFn)RT.var(ns, name).getRawRoot();
        static string Name(object kw) => kw is Keyword k ? (k.Namespace == null ? k.Name : k.Namespace + "/" + k.Name) : kw?.ToString();
        static IEnumerable<object> Each(object coll) => RT.seq(coll) is System.Collections.IEnumerable e ? e.Cast<object>() : Array.Empty<object>();

        /// <summary>An EDN value as JSON: maps by key text, keywords as their full name.</summary>
        static JsonNode Json(object x) => x switch
        {
            null => null,
            string s => s,
            bool b => b,
            long l => l,
            int i => i,
            double d => d,
            Keyword k => Name(k),
            IPersistentMap m => new JsonObject(Each(m).Cast<IMapEntry>().Select(e => KeyValuePair.Create(Name(e.key()), Json(e.val())))),
            IPersistentCollection c => new JsonArray(Each(c).Select(Json).ToArray()),
            _ => x.ToString(),
        };

        static JsonObject View(Record r, string user)
        {
            var view = (JsonObject)r.Fields.DeepClone();
            if (r.Id != null) view["record/id"] = r.Id;
            view["record/type"] ??= "record.type/game-video";
            view["record/create-time"] = r.CreatedAt;
            if (r.GameId != null) { view["game/id"] = r.GameId; view["game/pos"] = r.Pos; }
            var counts = new JsonObject();
            foreach (var type in new[] { "label.type/upload", "label.type/share", "label.type/star" })
                counts[type] = r.Labels.Values.Count(set => set.Contains(type));
            view["record/label-count"] = counts;
            view["record/labels"] = new JsonArray((r.Labels.TryGetValue(user ?? "", out var mine) ? mine.ToArray() : Array.Empty<string>()).Select(l => (JsonNode)l).ToArray());
            return view;
        }

        static Record Recent(string user, object gameId, object pos)
        {
            lock (recent)
                return recent.TryGetValue(user ?? "", out var list) ? list.FirstOrDefault(r => r.GameId == gameId as string && Clj.Equiv(r.Pos, pos)) : null;
        }

        static void Label(Record r, string user, IEnumerable<string> labels)
        {
            var set = r.Labels.GetOrAdd(user, _ => new HashSet<string>());
            lock (set) foreach (var l in labels) set.Add(l);
        }

        public static void Register(StandIn server)
        {
            server.Map(Host, "POST", "/*", call =>
            {
                var body = Clj.Read(call.Text);
                var op = Name(RT.get(body, Clj.Keyword("op")));
                var p = RT.get(body, Clj.Keyword("params"));
                var user = call.User;
                if (user == null) return call.Json(401, "{\"reason\":\"unauthorized\"}");
                switch (op)
                {
                    case "record-list":
                        var target = RT.get(p, K("target-user", "name")) as string;
                        var label = Name(RT.get(p, K("label", "type")));
                        return call.Json(200, new JsonArray(saved.Values.Where(r => string.Equals(r.Owner, target, StringComparison.OrdinalIgnoreCase)
                            && r.Labels.TryGetValue(user, out var set) && set.Contains(label)).OrderByDescending(r => r.CreatedAt).Select(r => (JsonNode)View(r, user)).ToArray()).ToJsonString());
                    case "recent-records":
                        lock (recent)
                            return call.Json(200, new JsonArray((recent.TryGetValue(RT.get(p, K("target-user", "name")) as string ?? "", out var list) ? list.ToArray() : Array.Empty<Record>())
                                .Select(r => (JsonNode)View(r, user)).ToArray()).ToJsonString());
                    case "record-by-id":
                        var batch = RT.get(body, Clj.Keyword("batch"));
                        if (batch != null)
                            return call.Json(200, new JsonArray(Each(batch).Select(e => saved.TryGetValue(RT.get(e, K("record", "id")) as string ?? "", out var r) ? View(r, user) : null).ToArray()).ToJsonString());
                        return saved.TryGetValue(RT.get(p, K("record", "id")) as string ?? "", out var one)
                            ? call.Json(200, View(one, user).ToJsonString()) : call.Json(404, "{\"reason\":\"record-not-exist\"}");
                    case "record-by-game-id":
                        var game = Recent(user, RT.get(p, K("game", "id")), RT.get(p, K("game", "pos")))
                                   ?? saved.Values.FirstOrDefault(r => r.GameId == RT.get(p, K("game", "id")) as string && Clj.Equiv(r.Pos, RT.get(p, K("game", "pos"))));
                        return game != null ? call.Json(200, View(game, user).ToJsonString()) : call.Json(404, "{\"reason\":\"record-not-exist\"}");
                    case "upload-record":
                        var uploaded = new Record { Id = Guid.NewGuid().ToString(), Owner = user, CreatedAt = Now, Fields = (JsonObject)Json(RT.get(p, Clj.Keyword("record"))) };
                        Label(uploaded, user, Each(RT.get(p, K("label", "types"))).Select(Name).Append("label.type/upload"));
                        var place = Ranks.Place(call.Server, user);
                        saved[uploaded.Id] = uploaded;
                        Ranks.Changed(call.Server, user, place);
                        return call.Json(200, new JsonObject { ["record/id"] = uploaded.Id }.ToJsonString());
                    case "save-record":
                        var played = Recent(user, RT.get(p, K("game", "id")), RT.get(p, K("game", "pos")));
                        if (played == null) return call.Json(404, "{\"reason\":\"game-not-exist\"}");
                        played.Id ??= Guid.NewGuid().ToString();
                        Label(played, user, Each(RT.get(p, K("label", "types"))).Select(Name));
                        var before = Ranks.Place(call.Server, user);
                        saved[played.Id] = played;
                        Ranks.Changed(call.Server, user, before);
                        return call.Json(200, new JsonObject { ["record/id"] = played.Id }.ToJsonString());
                    case "add-label":
                    case "delete-label":
                        return call.Json(200, new JsonArray(Each(RT.get(body, Clj.Keyword("batch"))).Select(e =>
                        {
                            if (!saved.TryGetValue(RT.get(e, K("record", "id")) as string ?? "", out var r)) return (JsonNode)new JsonObject { ["result"] = "record-not-exist" };
                            var set = r.Labels.GetOrAdd(user, _ => new HashSet<string>());
                            lock (set)
                                if (op == "add-label") set.Add(Name(RT.get(e, K("label", "type"))));
                                else set.Remove(Name(RT.get(e, K("label", "type"))));
                            return new JsonObject { ["result"] = "success" };
                        }).ToArray()).ToJsonString());
                    case "delete-recent-records":
                        var only = RT.get(p, K("game", "id")) as string;
                        lock (recent)
                            if (recent.TryGetValue(user, out var mine)) mine.RemoveAll(r => only == null || r.GameId == only);
                        return call.Json(200, "{\"result\":\"success\"}");
                    default:
                        return call.Json(404, "{\"reason\":\"unknown-op\"}");
                }
            });

            // The Clojure record source, on the game servers' host: {:recent-games nil} and
            // {(:game-record-by-id :with [{:game-id G}]) nil}, answered in EDN.
            GameServers.Ops["recent-games"] = (call, args) =>
            {
                List<Record> list;
                lock (recent) list = recent.TryGetValue(call.User ?? "", out var mine) ? mine.ToList() : new List<Record>();
                return call.Edn(200, Clj.PrnStr(Clj.Map(Clj.Keyword("recent-games"), Clj.Map(Clj.Keyword("game-infos"),
                    RT.vector(list.Select(r => (object)Clj.Map(Clj.Keyword("game-id"), r.GameId, Clj.Keyword("pos"), r.Pos,
                        Clj.Keyword("game-type"), Clj.Keyword(r.GameType), Clj.Keyword("finish-time"), r.CreatedAt)).ToArray())))));
            };
            GameServers.Ops["game-record-by-id"] = (call, args) =>
            {
                var gameId = RT.get(args, Clj.Keyword("game-id")) as string;
                Record found;
                lock (recent) found = recent.Values.SelectMany(l => l).Concat(saved.Values).FirstOrDefault(r => r.GameId == gameId);
                return found == null ? call.Edn(404, "{:reason :game-not-exist}")
                    : call.Edn(200, Clj.PrnStr(Clj.Map(Clj.Keyword("game-record-by-id"), Clj.Map(Clj.Keyword("game-id"), gameId,
                        Clj.Keyword("record"), Clj.Read((string)found.Fields["video/data"] ?? "nil")))));
            };
        }
    }
}
