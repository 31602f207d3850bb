using System;
using clojure.lang;
using Nornerio.Bamboo.Parsers.EdnParser;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern;
using UniRx;
using Nornerio.Protocol.HTTP;

namespace Components.RTCService
{
    public static class RtcServiceComm
    {
        private const string Tag = "#RtcServiceComm#";
        private const string ApiUrl = "https://voice-room.example/rtc-oauth";

        private static readonly HttpTimeoutOption TimeoutOption =
            new HttpTimeoutOption(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(5));

        public static IObservable<RtcTokenResp> GetToken(string channel)
        {
            var escapedChannel = channel?.Replace("\\", "\\\\").Replace("\"", "\\\"");
            var ednStr =
                $"{{(:token :with [{{:rtc/role               :publisher\r\n                        :rtc/privilege-duration 3600000\r\n                        :rtc/channel            \"{escapedChannel}\"}}])\r\n        {{:rtc/token    ?\r\n         :rtc/uid      ?\r\n         :rtc/app-id   ?\r\n         :rtc/duration ?}}}}";
            return GameBase.Http.RootTokenComm.PostEdnRequest(ApiUrl, ednStr, true, TimeoutOption)
                .Select(str =>
                {
                    var hashMap = ReadString.invoke(str);
                    var entry = First.invoke(hashMap);
                    var tokenMap = RT.keyword(null, "token").invoke(entry);
                    return EdnParser.Parse<RtcTokenResp>(tokenMap.ToString());
                });
        }

        
        private static readonly Parser EdnParser = new Parser();

        private static readonly IFn ReadString = Clj.Var("clojure.edn", "read-string");
        private static readonly IFn First = Clj.Var("clojure.core", "first");

        static RtcServiceComm()
        {
            Clj.Require("clojure.edn");
        }

        public static IObservable<string> GetUsername(uint uid)
        {
            var ednStr = $"{{(:user :with [{{:rtc/uid {uid}}}])\r\n        {{:rtc/username ?}}}}";
            return GameBase.Http.RootTokenComm.PostEdnRequest(ApiUrl, ednStr, true, TimeoutOption)
                .Select(str =>
                {
                    var hashMap = ReadString.invoke(str);
                    var entry = First.invoke(hashMap);
                    var innerMap = RT.keyword(null, "user").invoke(entry);
                    return (string) RT.keyword("rtc", "username").invoke(innerMap);
                });
        }
    }

    public class RtcTokenResp
    {
        [CommField("rtc/token", null, PullGroup.Room)]
        public string Token;

        [CommField("rtc/uid", null, PullGroup.Room)]
        public long Uid;

        [CommField("rtc/app-id", null, PullGroup.Room)]
        public string AppId;

        [CommField("rtc/duration", null, PullGroup.Room)]
        public long Duration;
    }
}
