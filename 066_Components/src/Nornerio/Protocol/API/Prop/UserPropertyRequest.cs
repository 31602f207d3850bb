/*
 * Makes a "user"/"property" pull request whose argument map is built by Args, and reads the answer
 * as UserPropInfo.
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
    /// Pulls one user's stored info; multiArg, when given, limits it to those store types.
    /// </summary>
    public class UserPropertyRequest : APullRequest, ITypedDataResponse<UserPropInfo>
    {
        public UserPropertyRequest(Uri uri, string username, Edn.ESet multiArg, Edn.EVector pull, string token,
            AcceptType acceptType)
            : base(uri, Edn.Kw("user", "property") as Edn.EKeyword, Args(username, multiArg), pull, token, acceptType)
        {
        }

        /// <summary>
        /// The user name is always sent; the store types key is added only when multiArg is not
        /// null, so a null leaves the key out instead of sending an empty value.
        /// </summary>
        private static Edn.EMap Args(string username, Edn.ESet multiArg)
        {
            var args = new List<Tuple<Edn, Edn>> {Tuple.Create(Edn.Kw("user", "name"), Edn.NewEString(username))};
            if (multiArg != null) args.Add(Tuple.Create(Edn.Kw("store", "types"), (Edn) multiArg));
            return Edn.MapOf(args.ToArray()) as Edn.EMap;
        }
    }
}
