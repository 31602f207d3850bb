// The server stand-in's app-start configs (not the real ones): the operation config (no game-right period, no product
// map; with --free-gender-seeds, the avatar creation's free gender seeds), the share link templates (pages on the share
// host), the home config (no local notifications), the update config (the version the client says it has, so no update
// is offered), the server status (functional, never under maintenance) and the device report (taken, not kept).
using System.Text.Json;

namespace Server
{
    public static class AppStart
    {
        /// <summary>Whether the operation config names the avatar creation's free gender seeds (Props.FreeSeeds), which sends a
        /// user with no gender to the avatar creation at login.</summary>
        public static bool FreeGenderSeeds;

        public static void Register(StandIn server)
        {
            server.Map("activity.example", "GET", "/headline/OperationConfig.json", call => call.Json(200, FreeGenderSeeds
                ? JsonSerializer.Serialize(new { FreeMaleGenderSeed = "seed-avatar-male", FreeFemaleGenderSeed = "seed-avatar-female" }) : "{}"));
            server.Map("vol.app.example", "GET", "/androidApk/HomeConfig.json", call => call.Json(200, "{\"localnotification\":[]}"));
            server.Map("updates.example", "GET", "/androidApk/*", call =>
            {
                var version = call.Query["clientVersion"];
                return version == null
                    ? call.Json(400, "{\"reason\":\"no-client-version\"}")
                    : call.Json(200, JsonSerializer.Serialize(new { version }));
            });
            server.Map("status.example", "GET", "/androidApk/ServerStatusConfig.json", call => call.Json(200, "{\"server-status-type\":\"functional\"}"));
            server.Map("device-report.example", "GET", "/*", call => call.Plain(200, ""));
        }
    }
}
