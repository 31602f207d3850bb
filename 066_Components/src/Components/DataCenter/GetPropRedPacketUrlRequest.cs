/*
 * Builds an HTTP pull request for a prop's red packet share link. The constructor packs the prop
 * id, app type and target and source delivery channels into an EDN map under the data/third
 * keyword. On the response side, Validate checks the status code and Parse turns the JSON body
 * into PropertyThirdData, adding the link field.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;
using UnityEngine.EventSystems;

namespace Components.DataCenter
{
    /// <summary>
    /// 请求获取红包h5分享链接
    /// </summary>
    public class GetPropRedPacketUrlRequest : APullRequest, IHttpResponseValidatorWithParser, IDynamicDataResponse<PropertyThirdData>
    {
        /// <summary>
        /// Guid.Parse throws on a null or malformed propId before the base request is built.
        /// </summary>
        public GetPropRedPacketUrlRequest(
            Uri uri,
            string propId,
            AppType appType,
            Common.AppDeliveryChannel targetChannel,
            Common.AppDeliveryChannel currentChannel,
            Edn.EVector pull,
            string token,
            AcceptType acceptType) : base(
            uri,
            Edn.Kw("data", "third") as Edn.EKeyword,
            Edn.MapOf(new[]
            {
                new Tuple<Edn, Edn>(Edn.Kw("third", "keys"), ((PullKeys.KwRedPacketUrl).WrapVec())),
                new Tuple<Edn, Edn>(Edn.Kw("prop", "id"), Edn.NewEUuid(Guid.Parse(propId))),
                new Tuple<Edn, Edn>(Edn.Kw("app", "type"), ExtendCommField.GetBindName(appType).ToKw()),
                new Tuple<Edn, Edn>(Edn.Kw("delivery", "channel"), ExtendCommField.GetBindName(targetChannel).ToKw()),
                new Tuple<Edn, Edn>(Edn.Kw("delivery", "source-channel"),
                    ExtendCommField.GetBindName(currentChannel).ToKw()),
            }) as Edn.EMap,
            pull, token, acceptType)
        {
        }

        public Exception Validate(IHttpResponse response, IParser parser)
        {
            // Validation relies entirely on ErrorRespException.BuildWhenStatusCodeNot200; the body
            // is not inspected here.
            return ErrorRespException.BuildWhenStatusCodeNot200(response, parser);
        }

        public PropertyThirdData Parse(IParser parser, string response)
        {
            var jsonParser = (IJsonParser) parser;

            // The body is parsed to JsonData once and then used both for the general mapping and
            // for the direct read of the link field.
            var jsonData = LitJson.JsonMapper.ToObject(response);

            jsonParser.TryParse<PropertyThirdData>(jsonData, out var thirdData);
            
            // The link is read only when its key holds a string; otherwise RedPacketUrl keeps
            // whatever the general mapping set.
            if (jsonData.TryGetValue(PullKeys.StrRedPacketWebpage(), out var thirdJsonData) && thirdJsonData.IsString)
            {
                thirdData.RedPacketUrl = (string) thirdJsonData;
            }

            return thirdData;
        }
    }
}
