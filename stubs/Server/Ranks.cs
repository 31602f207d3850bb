// The server stand-in's rank boards (not the real service): app.gamehost.example/rank-board/..., GETs answered in JSON.
// It holds one board, the records board, whose score for each account is the number of game records the stand-in
// keeps for it (Records.CountOf); ranks, tops and sign-ups are computed from that on each request, and a user whose
// score changes is sent the board's rank-change event.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Ranks
    {
        public const string Host = "app.gamehost.example";
        public const string BoardId = "records";
        const string BoardName = "Game records";
        static readonly long Opened = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        static (string key, long score)[] Board(StandIn server) =>
            server.Store.Accounts.Select(a => (a.Name, (long)Records.CountOf(a.Name))).Where(u => u.Item2 > 0)
                .OrderByDescending(u => u.Item2).ThenBy(u => u.Name, StringComparer.Ordinal).ToArray();

        static JsonObject Rank((string key, long score) user, int index) => new JsonObject
        {
            ["rank-id"] = BoardId, ["rank-name"] = BoardName, ["rank"] = index + 1, ["score"] = user.score, ["rank-key"] = user.key,
            ["score-at"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["user-status"] = "ok",
        };

        static JsonObject SignUp(string key) => new JsonObject
        {
            ["rank-id"] = BoardId, ["rank-name"] = BoardName, ["sign-at"] = Opened, ["rank-key"] = key,
        };

        /// <summary>The user's rank (from 1) and score on the board, (0, 0) when off it.</summary>
        public static (long rank, long score) Place(StandIn server, string user)
        {
            var board = Board(server);
            var index = Array.FindIndex(board, u => string.Equals(u.key, user, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? (0, 0) : (index + 1, board[index].score);
        }

        /// <summary>Sends the user the rank-change event from the place it had before to the one it has now.</summary>
        public static void Changed(StandIn server, string user, (long rank, long score) before)
        {
            var now = Place(server, user);
            Events.Of(server).Push(user, Clj.PrnStr(RT.mapUniqueKeys(Clj.Keyword("event", "type"), Clj.Keyword("rank", "rank-change"),
                Clj.Keyword("rank-id"), BoardId, Clj.Keyword("rank-name"), BoardName, Clj.Keyword("rank-key"), user,
                Clj.Keyword("rank"), now.rank, Clj.Keyword("last-rank"), before.rank, Clj.Keyword("score"), now.score,
                Clj.Keyword("last-score"), before.score, Clj.Keyword("total-users"), (long)server.Store.Accounts.Count())));
        }

        public static void Register(StandIn server)
        {
            server.Map(Host, "GET", "/rank-board/*", call =>
            {
                var parts = call.Path.Substring("/rank-board/".Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
                var board = Board(server);
                int At(string key) => Array.FindIndex(board, u => string.Equals(u.key, key, StringComparison.OrdinalIgnoreCase));
                if (parts[0] == "ranks") return call.Json(200, new JsonArray(SignUp(null)).ToJsonString());
                if (parts.Length < 2 || parts[0] != "user" && parts[1] != BoardId) return call.Json(404, "{\"reason\":\"rank-not-exist\"}");
                switch (parts[0])
                {
                    case "info":
                        return call.Json(200, new JsonObject
                        {
                            ["rank-id"] = BoardId, ["rank-name"] = BoardName, ["description"] = "Ranked by the game records each player keeps.",
                            ["show-start-time"] = Opened, ["start-time"] = Opened, ["end-time"] = Opened + 7 * 86400000L, ["show-end-time"] = Opened + 7 * 86400000L,
                            ["top-rank"] = 10, ["rank-status"] = "matching", ["effect-level"] = 10,
                        }.ToJsonString());
                    case "top":
                        return call.Json(200, new JsonObject
                        {
                            ["total-users"] = server.Store.Accounts.Count(), ["on-board-users"] = board.Length, ["top-rank"] = 10,
                            ["snapshot-at"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                            ["top-board"] = new JsonArray(board.Take(10).Select((u, i) => (JsonNode)Rank(u, i)).ToArray()),
                        }.ToJsonString());
                    case "users":
                        return call.Json(200, new JsonArray(board.Select(u => (JsonNode)new JsonObject { ["rank-key"] = u.key }).ToArray()).ToJsonString());
                    case "user":
                        return call.Json(200, (At(parts[1]) < 0 ? new JsonArray() : new JsonArray(SignUp(board[At(parts[1])].key))).ToJsonString());
                    case "rank-user":
                        var index = parts.Length > 2 ? At(parts[2]) : -1;
                        return index < 0 ? call.Json(404, "{\"reason\":\"not-on-board\"}") : call.Json(200, Rank(board[index], index).ToJsonString());
                    case "rank-index":
                        var n = parts.Length > 2 && int.TryParse(parts[2], out var v) ? v : 1;
                        return call.Json(200, new JsonArray(Enumerable.Range(n - 2, 3).Where(i => i >= 0 && i < board.Length).Select(i => (JsonNode)Rank(board[i], i)).ToArray()).ToJsonString());
                    default:
                        return call.Json(404, "{\"reason\":\"unknown\"}");
                }
            });
        }
    }
}
