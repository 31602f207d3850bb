// The server stand-in's view of other users (not the real user service): `/prop-for-room` on the user host answers
// the public data of each user a batch names (friends, players at a table) from the accounts the stand-in holds; the
// own user's data (`/prop-for-login`) is the login area's. `POST /friends?a=u1&b=u2` on the stand-in's own address
// (`curl -d '' "http://127.0.0.1:8800/friends?a=ann&b=bob"`) makes two accounts friends, for the person running it.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;

namespace Server
{
    public static class Social
    {
        public static void Register(StandIn server)
        {
            server.Map("user.*", "POST", "/prop-for-room", PropForRoom);
            server.Map("127.0.0.1", "POST", "/friends", MakeFriends);
        }

        /// <summary>Adds each of the two accounts named (`a`, `b`) to the other's friends.</summary>
        static Task MakeFriends(Call call)
        {
            Store.Account a = call.Server.Store.Find(call.Query["a"]), b = call.Server.Store.Find(call.Query["b"]);
            if (a == null || b == null || a == b) return call.Plain(404, "two accounts are needed\n");
            if (!a.Friends.Contains(b.Name)) a.Friends.Add(b.Name);
            if (!b.Friends.Contains(a.Name)) b.Friends.Add(a.Name);
            return call.Plain(200, a.Name + " and " + b.Name + " are friends\n");
        }

        /// <summary>`{:op/name :op/batch :batch/ops [{:user/name "u" ...} ...]}`: a JSON array of the users that exist, in the order named.</summary>
        static Task PropForRoom(Call call)
        {
            var users = new List<string>();
            for (ISeq ops = RT.seq(RT.get(Clj.Read(call.Text), Clj.Keyword("batch", "ops"))); ops != null; ops = ops.next())
            {
                var account = call.Server.Store.Find(RT.get(ops.first(), Clj.Keyword("user", "name")) as string);
                if (account != null)
                    users.Add("{\"user/name\":" + Quote(account.Name) + ",\"user/nick-name\":" + Quote(account.NickName) + "}");
            }
            return call.Json(200, "[" + string.Join(",", users) + "]");
        }

        static string Quote(string s) => s == null ? "null" : "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
