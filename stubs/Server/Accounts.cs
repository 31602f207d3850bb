// The server stand-in's sign-in side (not the real services): the register form's JSON-RPC account calls (the verify
// code and its picture, the field checks, user-register-activate), the token a login gets (a wrong password or an
// unknown user refused with the auth service's error answer), the user's own data for login, the password reset, the
// real-name check and the phone sign-in calls. Accounts and tokens are the Store's; the verify codes are kept here and
// each is also written to the log, since no picture or SMS reaches a person here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Accounts
    {
        /// <summary>The picture codes by their key, the key each register session (its cookie token) was handed, and the sessions whose code was checked.</summary>
        static readonly ConcurrentDictionary<string, string> codes = new(), sessionKeys = new();
        static readonly ConcurrentDictionary<string, bool> checkedSessions = new();
        /// <summary>The SMS code last sent to each phone number.</summary>
        static readonly ConcurrentDictionary<string, string> smsCodes = new();
        /// <summary>The stored items each user holds (the server's JSON of one owned item each): none unless a test's own call gives one.</summary>
        static readonly ConcurrentDictionary<string, ConcurrentQueue<string>> items = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>Gives the user an owned item (`{"reward/store":{"store/type":...}}`), sent with the user's own data from then on: only a test's own call does this.</summary>
        public static void GiveItem(string user, string item) => items.GetOrAdd(user, _ => new()).Enqueue(item);

        public static void Register(StandIn server)
        {
            foreach (var host in new[] { "api.accounts.example", "api.gamesite.example" })
                server.Map(host, "POST", "/acc/json/invoke", Invoke);
            server.Map("api.accounts.example", "GET", "/vcode/fetch-yzm", call => Picture(call, call.Query["key"]));
            server.Map("auth.*", "POST", "/token", Token);
            server.Map("user.*", "POST", "/prop-for-login", UserData);
            server.Map("auth.gamehub.example", "*", "/reset-password/*", ResetPassword);
            server.Map("verify-service.example", "POST", "/", RealName);
            server.Map("room.example", "POST", "/oauth/*", OAuth);
        }

        /// <summary>A lowercase MD5 of the lowercased password, as the app sends it at login.</summary>
        public static string Md5(string password) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(password.ToLowerInvariant())));

        static string NewCode(Call call, string what, string to)
        {
            var code = RandomNumberGenerator.GetInt32(10000).ToString("D4");
            call.Server.Log($"{what} for {to}: {code}");
            return code;
        }

        static string NewKey(Call call)
        {
            var key = Guid.NewGuid().ToString("N");
            codes[key] = NewCode(call, "picture verify code", "key " + key);
            return key;
        }

        static bool CodeOf(string key, string code) => key != null && code != null && codes.TryGetValue(key, out var c) && c == code.Trim();

        static bool SmsOf(string phone, string code) => phone != null && code != null && smsCodes.TryGetValue(phone, out var c) && c == code.Trim();

        static Task Error(Call call, int status, string reason, string message, string tip = null) =>
            call.Json(status, JsonSerializer.Serialize(new Dictionary<string, string> { ["reason"] = reason, ["error-msg"] = message, ["error-tip"] = tip }));

        /// <summary>One JSON-RPC call `{"id","method","params"}`: answers `{"id","result"}`, or `{"id","error":{"code","message"}}`.</summary>
        static Task Invoke(Call call)
        {
            using var body = JsonDocument.Parse(call.Text);
            var root = body.RootElement;
            string id = root.TryGetProperty("id", out var i) ? i.ToString() : "", method = root.GetProperty("method").GetString();
            var args = root.TryGetProperty("params", out var p) && p.ValueKind == JsonValueKind.Array ? p.EnumerateArray().Select(a => a.ToString()).ToArray() : new string[0];
            var session = call.Query["token"];
            var store = call.Server.Store;
            Task Result(object result) => call.Json(200, JsonSerializer.Serialize(new { id, result }));
            Task Refuse(int code, string message, object data = null) => call.Json(200, JsonSerializer.Serialize(new { id, error = new { code, message, data } }));
            switch (method)
            {
                case "must-with-vercode":
                    session = Guid.NewGuid().ToString("N");
                    sessionKeys[session] = NewKey(call);
                    call.Context.Response.Headers.Add("Set-Cookie", $"nornerio-token={session}; Path=/");
                    return Result(sessionKeys[session]);
                case "check-vercode":
                    bool valid = session != null && sessionKeys.TryGetValue(session, out var key) && CodeOf(key, args.FirstOrDefault());
                    if (valid) checkedSessions[session] = true;
                    return Result(valid);
                case "username-suggests":
                    bool available = store.Find(args[0]) == null;
                    return Refuse(0, available ? "" : "this user name is taken", new { available, list = new string[0] });
                case "valid-realname?":
                    return Result(!string.IsNullOrWhiteSpace(args.FirstOrDefault()));
                case "valid-id-number?":
                    return Result(Regex.IsMatch(args.FirstOrDefault() ?? "", @"^(\d{15}|\d{17}[\dXx])$"));
                case "registration-agreement-version":
                    // No agreement is held here: version 0 is never newer than the one the app has.
                    return Result(0);
                case "user-register-activate":
                    if (session == null || !checkedSessions.TryRemove(session, out _)) return Refuse(1, "the verify code was not checked");
                    var account = args.Length >= 4 ? store.Register(args[0], args[1].ToLowerInvariant()) : null;
                    if (account == null) return Refuse(2, "this user name is taken");
                    (account.RealName, account.IdNumber) = (args[2], args[3]);
                    sessionKeys.TryRemove(session, out _);
                    return Result(true);
                default:
                    return Refuse(-32601, "no such method: " + method);
            }
        }

        /// <summary>The token for a user name and the MD5 of its password, or for a phone and the SMS code sent to it; else the auth service's refusal.</summary>
        static Task Token(Call call)
        {
            var form = call.Form();
            var store = call.Server.Store;
            Store.Account account;
            if (form.TryGetValue("provider", out var provider) && provider == "phone")
            {
                form.TryGetValue("phone-number", out var phone);
                if (!SmsOf(phone, form.GetValueOrDefault("token"))) return Error(call, 401, "cas-failed", "wrong SMS code for " + phone, "验证码错误");
                account = store.FindByPhone(phone);
            }
            else
            {
                account = store.Find(form.GetValueOrDefault("username"));
                if (account != null && !string.Equals(account.PasswordMd5, form.GetValueOrDefault("password"), StringComparison.OrdinalIgnoreCase))
                    return Error(call, 401, "cas-failed", "wrong password for " + account.Name, "用户名或密码错误");
            }
            return account == null
                ? Error(call, 401, "no-user", "no such user", "用户名或密码错误")
                : call.Plain(200, store.IssueToken(account.Name));
        }

        /// <summary>A user's data (`{:user/name u :op/name :user/property :op/pull [...]}`): for the user's own, name, nickname, friends and the items a test gave;
        /// for another's, what the app's pull for another user (`PullGroup.Max`) reads: name, nickname and the items of the `:store/types` it names. No balance.</summary>
        static Task UserData(Call call)
        {
            var account = call.Server.Store.Find(call.User);
            if (account == null) return Error(call, 401, "not-allow", "no such token");
            var body = Clj.Read(call.Text);
            var name = RT.get(body, Clj.Keyword("user", "name")) as string;
            bool own = string.Equals(name, account.Name, StringComparison.OrdinalIgnoreCase);
            var shown = own ? account : call.Server.Store.Find(name);
            if (shown == null) return Error(call, 404, "not-found", "no such user");
            var types = new HashSet<string>();
            for (ISeq s = RT.seq(RT.get(body, Clj.Keyword("store", "types"))); s != null; s = s.next()) types.Add(s.first().ToString().Substring(1));
            var data = new Dictionary<string, object>
            {
                ["user/name"] = shown.Name, ["user/nick-name"] = shown.NickName, ["user/avatar-gender"] = shown.AvatarGender,
                ["user/items"] = items.GetValueOrDefault(shown.Name)?.Select(i => JsonDocument.Parse(i).RootElement)
                    .Where(i => own || types.Contains(i.GetProperty("reward/store").GetProperty("store/type").GetString())).ToArray() ?? new JsonElement[0],
            };
            if (own) (data["user/friends"], data["user/addresses"]) = (account.Friends, new object[0]);
            return call.Json(200, JsonSerializer.Serialize(data));
        }

        /// <summary>The password reset: picture code, the phone bound to the account, its SMS code, the new password; by mail it is refused (no mail is sent here).</summary>
        static Task ResetPassword(Call call)
        {
            var step = call.Path.Substring("/reset-password/".Length);
            if (step == "verify-code-picture") return Picture(call, call.Query["key"]);
            if (step == "verify-code-key") return call.Json(200, JsonSerializer.Serialize(NewKey(call)));
            var args = call.Text.Trim().Length == 0 ? new Dictionary<string, string>() : JsonSerializer.Deserialize<Dictionary<string, string>>(call.Text);
            var store = call.Server.Store;
            var account = store.Find(args.GetValueOrDefault("username"));
            Task Done(object answer = null) => call.Json(200, JsonSerializer.Serialize(answer ?? new { }));
            Task Refuse(string msg) => call.Json(200, JsonSerializer.Serialize(new { msg }));
            switch (step)
            {
                case "check-verify-code":
                    return Done(new Dictionary<string, bool> { ["valid?"] = CodeOf(args.GetValueOrDefault("key"), args.GetValueOrDefault("code")) });
                case "bind-phone":
                    if (!CodeOf(args.GetValueOrDefault("key"), args.GetValueOrDefault("pic-vcode"))) return Refuse("wrong verify code");
                    if (account?.Phone == null) return Refuse("no phone number is bound to this account");
                    return Done(new { mobile = account.Phone });
                case "phone-verify-code":
                    if (account?.Phone == null || account.Phone != args.GetValueOrDefault("mobile")) return Refuse("this phone number is not bound to this account");
                    smsCodes[account.Phone] = NewCode(call, "SMS code", account.Phone);
                    return Done(new Dictionary<string, long> { ["active-time-out"] = 300000 });
                case "check-phone-verify-code":
                    return SmsOf(account?.Phone, args.GetValueOrDefault("vercode")) ? Done() : Refuse("wrong SMS code");
                case "reset-by-phone":
                    if (!SmsOf(account?.Phone, args.GetValueOrDefault("vercode")) || !args.TryGetValue("password", out var password)) return Refuse("wrong SMS code");
                    account.PasswordMd5 = Md5(password);
                    return Done();
                case "reset-by-token":
                    account = store.Find(call.User);
                    if (account == null || !args.TryGetValue("password", out password)) return Refuse("no such token");
                    account.PasswordMd5 = Md5(password);
                    return Done();
                case "send-mail":
                    return Refuse("no mail is sent by this stand-in");
                default:
                    return call.Json(404, JsonSerializer.Serialize(new { msg = "no such step" }));
            }
        }

        /// <summary>The real-name check (`:op/name :real-name-info`) and verification (`:real-name-auth`): an account that holds a real name and an ID
        /// number (the register form's, or the verification's) is verified; one without (a phone sign-in's) is unverified and must verify.</summary>
        static Task RealName(Call call)
        {
            var account = call.Server.Store.Find(call.User);
            if (account == null) return Error(call, 401, "not-allow", "no such token");
            var body = Clj.Read(call.Text);
            var op = (RT.get(body, Clj.Keyword("op", "name")) as Keyword)?.Name;
            if (op == "real-name-auth")
                (account.RealName, account.IdNumber) = (RT.get(body, Clj.Keyword("real-name")) as string, RT.get(body, Clj.Keyword("id-num")) as string);
            else if (op != "real-name-info") return Error(call, 404, "not-found", "no such op");
            bool verified = !string.IsNullOrEmpty(account.RealName) && !string.IsNullOrEmpty(account.IdNumber);
            return call.Json(200, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                [op] = new Dictionary<string, object> { ["auth-status"] = verified ? "verified" : "unverified", ["must-verify?"] = !verified, ["real-name"] = account.RealName, ["id-num"] = account.IdNumber },
            }));
        }

        /// <summary>The phone sign-in and binding (form posts answered in JSON); other third parties are not served.</summary>
        static Task OAuth(Call call)
        {
            var form = call.Form();
            var store = call.Server.Store;
            var phone = form.GetValueOrDefault("phone-number");
            bool sms = SmsOf(phone, form.GetValueOrDefault("token"));
            Task Bound(Store.Account a, string message = null) => call.Json(200, JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["bound?"] = a?.Phone != null, ["username"] = a?.Name, ["message"] = message,
                ["phone-number"] = new Dictionary<string, string> { ["number"] = a?.Phone },
            }));
            var user = store.Find(call.User);
            switch (call.Path.Substring("/oauth/".Length))
            {
                case "send-sms-verify-code":
                    if (!Regex.IsMatch(phone ?? "", @"^\d{11}$")) return call.Json(200, "{\"result\":false,\"error-type\":\"invalid-phone-number\",\"message\":\"not a phone number\"}");
                    smsCodes[phone] = NewCode(call, "SMS code", phone);
                    return call.Json(200, "{\"result\":true}");
                case "is-bind-account":
                    return sms ? Bound(store.FindByPhone(phone)) : Bound(null, "wrong SMS code");
                case "create-account-and-bind":
                    if (!sms) return Bound(null, "wrong SMS code");
                    var account = store.FindByPhone(phone) ?? store.Register("m" + phone, Md5(Guid.NewGuid().ToString("N")));
                    if (account == null) return Bound(null, "the account of this phone number is taken");
                    account.Phone = phone;
                    return Bound(account);
                case "is-bind-third":
                    return user == null ? Error(call, 401, "not-allow", "no such token") : Bound(user);
                case "bind-third":
                    if (user == null) return Error(call, 401, "not-allow", "no such token");
                    if (!sms || store.FindByPhone(phone) is { } other && other != user) return Bound(null, sms ? "this phone number is bound to another account" : "wrong SMS code");
                    user.Phone = phone;
                    return Bound(user);
                case "unbind-third":
                    if (user == null) return Error(call, 401, "not-allow", "no such token");
                    user.Phone = null;
                    return call.Json(200, "{\"result\":true}");
                default:
                    return call.Json(404, "{\"result\":false,\"message\":\"third-party sign-in is not served here\"}");
            }
        }

        /// <summary>The picture of a verify code: its digits drawn in a 3x5 font, 4 pixels a dot, as a grey PNG.</summary>
        static Task Picture(Call call, string key)
        {
            if (key == null || !codes.TryGetValue(key, out var code)) return call.Plain(404, "no such key");
            string[] font = { "111101101101111", "010110010010111", "111001111100111", "111001111001111", "101101111001001",
                "111100111001111", "111100111101111", "111001001001001", "111101111101111", "111101111001111" };
            const int dot = 4;
            int w = (code.Length * 4 + 1) * dot, h = 7 * dot;
            var raw = new byte[(w + 1) * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int col = x / dot - 1, row = y / dot - 1, digit = col / 4;
                    bool ink = col >= 0 && col % 4 < 3 && digit < code.Length && row >= 0 && row < 5 && font[code[digit] - '0'][row * 3 + col % 4] == '1';
                    raw[y * (w + 1) + 1 + x] = ink ? (byte)0 : (byte)255;
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            void Chunk(string kind, byte[] data)
            {
                var typed = Encoding.ASCII.GetBytes(kind).Concat(data).ToArray();
                png.Write(BigEndian((uint)data.Length));
                png.Write(typed);
                uint crc = 0xFFFFFFFF;
                foreach (var b in typed)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
                }
                png.Write(BigEndian(~crc));
            }
            Chunk("IHDR", BigEndian((uint)w).Concat(BigEndian((uint)h)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw);
            Chunk("IDAT", z.ToArray());
            Chunk("IEND", new byte[0]);
            return call.Send(200, "image/png", png.ToArray());
        }

        static byte[] BigEndian(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
    }
}
