/*
 * Makes a pull request named by the "seed"/"for-sale" keyword, with the caller's whereCondition
 * under the "seed"/"selector" key; the answer is read as a PropertySeed array.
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
    /// The seeds on sale that meet whereCondition.
    /// </summary>
    public class SeedForSaleRequest : APullRequest, ITypedDataResponse<PropertySeed[]>
    {
        public SeedForSaleRequest(Uri requestUri, Edn whereCondition, Edn.EVector body, string token, AcceptType acceptType)
            : base(requestUri, Edn.Kw("seed", "for-sale") as Edn.EKeyword, Edn.MapOf(Tuple.Create(Edn.Kw("seed", "selector"), whereCondition)) as Edn.EMap, body, token, acceptType)
        {
        }
    }
}
