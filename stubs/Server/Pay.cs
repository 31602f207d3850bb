// The server stand-in's pay center and recharge API (not the real ones): pay.example/pay-center/ takes the old EDN
// payload `{:op ... :pull [...] :params {...}}` and answers JSON; no purchase is ever made here: no pay channel is
// offered, a prepay is refused, a trade stays unpaid and its finish fails verification, and coins are never exchanged.
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Pay
    {
        public const string Host = "pay.example";

        public static void Register(StandIn server)
        {
            server.Map(Host, "POST", "/pay-center*", call =>
            {
                var op = RT.get(Clj.Read(call.Text), Clj.Keyword("op")) as Keyword;
                switch (op?.Namespace + "/" + op?.Name)
                {
                    case "channels/query":
                        return call.Json(200, "{\"channels\":[]}");
                    case "trade/query":
                        return call.Json(200, "{\"trade/status\":\"status/unpaid\"}");
                    case "trade/finish":
                        return call.Json(200, "{\"result\":\"verify-fail\",\"msg\":\"no payment was made\",\"trade-results\":[]}");
                    default:
                        return call.Json(402, "{\"reason\":\"trade-unpaid\",\"error-msg\":\"no payment was made\"}");
                }
            });
            server.Map(Host, "POST", "/rechargeapi/exchange/*", call =>
                call.Json(200, "{\"exchanged?\":false,\"error-type\":\"unpaid\",\"error-msg\":\"no coins are exchanged here\"}"));
        }
    }
}
