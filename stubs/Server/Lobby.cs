// The server stand-in's game list service and lobby fields (not the real ones): gamelist.gamehub.example answers the
// Clojure side's game-server-list with the one game server host (GameServers.Host, listed once without a :field/id, so that
// every op of every field goes there, and once for each field id, for the ops picked by field), and that host's
// fields-by-types answers the fields the areas hold in Store.Fields.
using System.Linq;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Lobby
    {
        public const string Host = "gamelist.gamehub.example";

        public static void Register(StandIn server)
        {
            server.Map(Host, "POST", "/", call => GameServers.OpOf(Clj.Read(call.Text)).name == "game-server-list"
                ? call.Edn(200, "[{:server/url \"https://" + GameServers.Host + "\"}" + string.Concat(call.Server.Store.Fields.Select(f =>
                    " {:field/id " + RT.printString(RT.get(Clj.Read(f), Clj.Keyword("field", "id"))) + " :server/url \"https://" + GameServers.Host + "\"}")) + "]")
                : call.Edn(404, "{:reason :unknown-op}"));
            GameServers.Ops["fields-by-types"] = (call, args) => call.User == null
                ? call.Json(401, "{\"reason\":\"not-allow\",\"error-msg\":\"no such token\"}")
                : call.Edn(200, "{:user-fields {:game-field [" + string.Join(" ", call.Server.Store.Fields) + "]}}");
        }
    }
}
