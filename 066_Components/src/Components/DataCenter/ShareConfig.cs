/*
 * Holds the four share URL templates, whose {key} placeholders UrlProvider fills, plus a built-in
 * DefaultConfig. TryToSetShareConfig fetches JSON from Url and parses it with
 * JsonSmartParser.Parse into a ShareConfig. It passes that result to onNext and logs any exception
 * with an extra message, in which case onNext is not called. The method reads and changes no
 * fields of the instance it is called on, so the caller must store the delivered config.
 */
using System;
using GameBase.Http;
using Nornerio.CoreData.Pattern;
using Components.Parsers.Json;
using Nornerio.CoreData.StoredItem.Hub;
using LitJson;
using UniRx;

namespace Components.DataCenter
{
    internal sealed class ShareConfig
    {
        public static readonly string Url = "https://share.game.example/client-config/share-urls.json";
        
        /// <summary>
        /// Each placeholder name here matches a key that UrlProvider fills, such as {sharer},
        /// {record-id}, {prop-id} or {seed-id}.
        /// </summary>
        public static readonly ShareConfig DefaultConfig = new ShareConfig
        {
            ShareRecordUrl =
                "https://open.game.example/share/gamerecord/index.html?app-type={app-type}&delivery={delivery-channel}&sour-delivery={sour-delivery-channel}&rid={record-id}&sharer={sharer}&game={game}",
            DownloadUrl =
                "https://dy.game.example/downloads.html?app-type={app-type}&delivery={delivery-channel}&sharer={sharer}",
            PropUrl =
                "https://open.game.example/share/newprop-web/index.html?app-type={app-type}&delivery={delivery-channel}&sour-delivery={sour-delivery-channel}&sharer={sharer}&pid={prop-id}&link-type=prop-share",
            SeedUrl =
                "https://open.game.example/share/newprop-web/index.html?app-type={app-type}&delivery={delivery-channel}&sour-delivery={sour-delivery-channel}&sharer={sharer}&sid={seed-id}&link-type=seed",
        };

        [CommField("share-record-url")]
        public string ShareRecordUrl;
        [CommField("download-url")]
        public string DownloadUrl;
        [CommField("prop-url")]
        public string PropUrl;
        [CommField("seed-url")]
        public string SeedUrl;

        public void TryToSetShareConfig(Action<ShareConfig> onNext)
        {
            // The subscription is neither returned nor stored, so it cannot be cancelled here, and
            // results reach the caller only through onNext.
            GameBase.Http.ObservableHttp
                .GetJson(Url)
                .Select(JsonSmartParser.Parse<ShareConfig>)
                .Subscribe(onNext, exception => DebugWrapper.LogExceptionWithExtraMessage(exception, "分享地址读取异常"));
        }
    }
}
