/*
 * Makes a pull request named by the "system"/"info" keyword with a null argument map, so only the
 * pull vector, token and accept type go out.
 */
using System;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;

namespace Nornerio.Protocol.API.Prop
{
    /// <summary>
    /// The prop system's info.
    /// </summary>
    public class SystemInfoRequest : APullRequest, ITypedDataResponse<Nornerio.CoreData.SystemContext.SystemInfo>
    {
        public SystemInfoRequest(Uri requestUri, Edn.EVector pull, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("system", "info") as Edn.EKeyword, null, pull, token, acceptType)
        {
        }
    }
}
