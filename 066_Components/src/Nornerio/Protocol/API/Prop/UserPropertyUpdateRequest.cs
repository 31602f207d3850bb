/*
 * Makes a "user"/"update-property" pull request whose argument map is built by Args, and reads the
 * answer as UserPropInfo.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.User;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// Writes a user's addresses and/or game records (null: left alone) and pulls the result.
    /// </summary>
    public class UserPropertyUpdateRequest : APullRequest, ITypedDataResponse<UserPropInfo>
    {
        public UserPropertyUpdateRequest(Uri uri, string username, Edn.EVector addresses, Edn.EVector games,
            Edn.EVector pull, string token, AcceptType acceptType)
            : base(uri, Edn.Kw("user", "update-property") as Edn.EKeyword, Args(username, addresses, games), pull,
                token, acceptType)
        {
        }

        /// <summary>
        /// The user name is always sent. Addresses and games are each added only when not null, so
        /// a call with just games includes no addresses key at all.
        /// </summary>
        private static Edn.EMap Args(string username, Edn.EVector addresses, Edn.EVector games)
        {
            var args = new List<Tuple<Edn, Edn>> {Tuple.Create(Edn.Kw("user", "name"), Edn.NewEString(username))};
            if (addresses != null) args.Add(Tuple.Create(Edn.Kw("user", "addresses"), (Edn) addresses));
            if (games != null) args.Add(Tuple.Create(Edn.Kw("user", "games"), (Edn) games));
            return Edn.MapOf(args.ToArray()) as Edn.EMap;
        }
    }
}
