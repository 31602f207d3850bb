// The server stand-in's smaller services (not the real ones): the share link templates and the pages they lead to, an
// H5 mini-game package it makes at start (its manifest carries the files' real sha256), the sensitive-word filter, the
// support chat address, the voice room's token, and the network diagnosis reports it keeps.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Misc
    {
        /// <summary>The share link templates the app fills ({sharer}, {prop-id}...): they lead to this stand-in's share pages.</summary>
        public static readonly Dictionary<string, string> ShareUrls = new Dictionary<string, string>
        {
            ["share-record-url"] = "https://share.game.example/s/record?app-type={app-type}&delivery={delivery-channel}&rid={record-id}&sharer={sharer}&game={game}",
            ["download-url"] = "https://share.game.example/s/download?app-type={app-type}&delivery={delivery-channel}&sharer={sharer}",
            ["prop-url"] = "https://share.game.example/s/prop?app-type={app-type}&delivery={delivery-channel}&sharer={sharer}&pid={prop-id}&link-type=prop-share",
            ["seed-url"] = "https://share.game.example/s/seed?app-type={app-type}&delivery={delivery-channel}&sharer={sharer}&sid={seed-id}&link-type=seed",
        };

        /// <summary>The words the filter masks.</summary>
        public static readonly HashSet<string> SensitiveWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "cheat", "scam" };

        /// <summary>The diagnosis reports received, in order, as the EDN text the app sent.</summary>
        public static readonly ConcurrentQueue<string> DiagnoseReports = new ConcurrentQueue<string>();

        /// <summary>The H5 mini-game this stand-in serves at https://miniapp.example/activity-prop/h5-games/{H5GameId}/index.html.</summary>
        public const string H5GameId = "pairs";
        public const string H5Root = "/activity-prop/h5-games/" + H5GameId + "/";

        /// <summary>The package's files by path (the ones the app requires of a Cocos build, each a few lines).</summary>
        public static readonly Dictionary<string, byte[]> H5Files = new Dictionary<string, string>
        {
            ["index.html"] = "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>Pairs</title></head>\n<body><canvas id=\"GameCanvas\"></canvas>\n<script src=\"cocos-js/cc.js\"></script><script src=\"application.js\"></script><script src=\"index.js\"></script></body></html>\n",
            ["application.js"] = "window.Application = function (cc) { this.cc = cc; };\n",
            ["index.js"] = "fetch('src/settings.json').then(r => r.json()).then(s => new window.Application(window.cc).start && 0);\n",
            ["src/import-map.json"] = "{\"imports\":{\"cc\":\"./cocos-js/cc.js\"}}\n",
            ["src/settings.json"] = "{\"launch\":{\"launchScene\":\"pairs\"},\"pairs\":8}\n",
            ["cocos-js/cc.js"] = "window.cc = { game: { run: function () {} } };\n",
        }.ToDictionary(kv => kv.Key, kv => Encoding.UTF8.GetBytes(kv.Value));

        static readonly ConcurrentDictionary<string, long> rtcUids = new ConcurrentDictionary<string, long>();

        static string Sha256(byte[] bytes) => Convert.ToHexString(SHA256.HashData(bytes)).ToLowerInvariant();

        public static void Register(StandIn server)
        {
            // The mini-game and match three as entrances among EDH's fields in the lobby: an entrance's tap opens its on-click link.
            server.Store.Fields.Enqueue("{:field/id \"98\" :field/game-type :entrance :entrance/in-game :edh :field/entrance-name \"H5\""
                + " :field/on-click [{:hyperlink/type :hyperlink.type/h5-mini-game :url \"https://miniapp.example" + H5Root + "index.html\"}]}");
            server.Store.Fields.Enqueue("{:field/id \"99\" :field/game-type :entrance :entrance/in-game :edh :field/entrance-name \"XiaoXiaoLe\""
                + " :field/on-click [{:hyperlink/type :hyperlink.type/game :game/type :xiao-xiao-le}]}");
            server.Map("share.game.example", "GET", "/client-config/share-urls.json", call =>
                call.Json(200, "{" + string.Join(",", ShareUrls.Select(kv => $"\"{kv.Key}\":\"{kv.Value}\"")) + "}"));
            server.Map("share.game.example", "GET", "/s/*", SharePage);

            // The manifest is made once from the files: their sizes, their sha256, and the package's hash over those.
            var files = H5Files.OrderBy(kv => kv.Key, StringComparer.Ordinal).ToList();
            string contentHash = Sha256(Encoding.UTF8.GetBytes(string.Join("\n", files.Select(f => f.Key + ":" + Sha256(f.Value)))));
            string manifest = "{\"schemaVersion\":1,\"gameId\":\"" + H5GameId + "\",\"version\":\"" + contentHash.Substring(0, 16) + "\",\"contentHash\":\"" + contentHash
                + "\",\"entryPath\":\"index.html\",\"fileCount\":" + files.Count + ",\"totalBytes\":" + files.Sum(f => f.Value.Length)
                + ",\"files\":[" + string.Join(",", files.Select(f => $"{{\"path\":\"{f.Key}\",\"size\":{f.Value.Length},\"sha256\":\"{Sha256(f.Value)}\"}}")) + "]}";
            server.Map("miniapp.example", "GET", H5Root + "*", call =>
            {
                var path = call.Path.Substring(H5Root.Length);
                if (path == "h5-package-manifest.json") return call.Json(200, manifest);
                return H5Files.TryGetValue(path, out var bytes)
                    ? call.Send(200, path.EndsWith(".html") ? "text/html; charset=utf-8" : path.EndsWith(".json") ? "application/json" : "application/javascript", bytes)
                    : call.Plain(404, "no such file in the package: " + path);
            });

            server.Map("filter.example", "POST", "/sensitive-word/", SensitiveWordInfo);
            server.Map("support.example", "GET", "/customer/live800/chat-url", call =>
            {
                if (call.User == null) return call.Json(401, "{\"reason\":\"unauthorized\"}");
                // The answer is a quoted string: the chat page for this user, back to where they came from.
                return call.Json(200, "\"https://support.example/customer/live800/chat?user=" + Uri.EscapeDataString(call.User)
                    + "&enter-url=" + Uri.EscapeDataString(call.Query["enter-url"] ?? "") + "\"");
            });
            server.Map("voice-room.example", "POST", "/rtc-oauth", VoiceRoom);
            // The report servers the diagnosis tries in turn: report1/report2 under two domains, and IP literals.
            foreach (var host in new[] { "report1.*", "report2.*", "203.0.113.*" })
                server.Map(host, "POST", "/network", NetworkReport);
        }

        static Task SharePage(Call call)
        {
            // What a shared link shows: who shares what, read from the link itself.
            var what = call.Path.Substring("/s/".Length);
            var id = call.Query["pid"] ?? call.Query["sid"] ?? call.Query["rid"];
            var text = WebUtility.HtmlEncode((call.Query["sharer"] ?? "someone") + " shares " + (id == null ? "the game" : what + " " + id));
            return call.Send(200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<!DOCTYPE html><html><body><p>" + text + "</p></body></html>"));
        }

        static Task SensitiveWordInfo(Call call)
        {
            if (call.User == null) return call.Json(401, "{\"reason\":\"unauthorized\"}");
            var origin = (string)((IPersistentMap)Clj.Read(call.Text)).valAt(Clj.Keyword("sensitive", "origin")) ?? "";
            var found = SensitiveWords.Where(w => origin.Contains(w, StringComparison.OrdinalIgnoreCase)).ToArray();
            var treated = found.Aggregate(origin, (text, w) => text.Replace(w, new string('*', w.Length), StringComparison.OrdinalIgnoreCase));
            return call.Edn(200, RT.printString(Clj.Map(Clj.Keyword("sensitive", "contains?"), found.Length > 0, Clj.Keyword("sensitive", "origin"), origin,
                Clj.Keyword("sensitive", "words"), Clj.Vector(found), Clj.Keyword("sensitive", "treated"), treated)));
        }

        static Task VoiceRoom(Call call)
        {
            if (call.User == null) return call.Json(401, "{\"reason\":\"unauthorized\"}");
            var (op, args) = GameServers.OpOf(Clj.Read(call.Text));
            var map = args as IPersistentMap;
            object answer;
            if (op == "token")
            {
                // A token for this user in this channel, good for the time asked.
                var channel = (string)map?.valAt(Clj.Keyword("rtc", "channel"));
                var duration = Convert.ToInt64(map?.valAt(Clj.Keyword("rtc", "privilege-duration")) ?? 3600000L);
                long uid = rtcUids.GetOrAdd(call.User, _ => rtcUids.Count + 1);
                var expires = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + duration;
                var token = Sha256(Encoding.UTF8.GetBytes(call.User + "|" + channel + "|" + expires)).Substring(0, 32);
                answer = Clj.Map(Clj.Keyword("token"), Clj.Map(Clj.Keyword("rtc", "token"), token, Clj.Keyword("rtc", "uid"), uid,
                    Clj.Keyword("rtc", "app-id"), "standin-voice", Clj.Keyword("rtc", "duration"), duration));
            }
            else if (op == "user")
            {
                var uid = Convert.ToInt64(map?.valAt(Clj.Keyword("rtc", "uid")) ?? 0L);
                answer = Clj.Map(Clj.Keyword("user"), Clj.Map(Clj.Keyword("rtc", "username"), rtcUids.FirstOrDefault(kv => kv.Value == uid).Key));
            }
            else return call.Edn(404, "{:reason :unknown-op}");
            return call.Edn(200, RT.printString(Clj.Vector(answer)));
        }

        static Task NetworkReport(Call call)
        {
            DiagnoseReports.Enqueue(call.Text);
            return call.Json(200, "{\"received\":" + DiagnoseReports.Count + "}");
        }
    }
}
