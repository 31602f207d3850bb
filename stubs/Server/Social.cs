// The server stand-in's view of other users (not the real user service): `/prop-for-room` on the user host answers
// the public data of each user a batch names (friends, players at a table) from the accounts the stand-in holds; the
// own user's data (`/prop-for-login`) is the login area's.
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
