/*
 * Helpers for sharing to social platforms. They decide whether third-party sharing is offered,
 * report which platform the user picked, parse scanned share QR codes back into hyperlinks, build
 * escaped share URLs, and start share jobs for image files while reporting an analytics event. The
 * class holds no state; every member reads global configuration or services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Components.DataCenter;
using Components.QRCode;
using Components.Topic;
using Components.UniShare;
using GameBase;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.UI;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Share
{
    /// <summary>
    /// Result of parsing a share QR code. Hyperlink is null when the link type is unknown or its id
    /// parameter is missing.
    /// </summary>
    public class ShareQRCodeInfo
    {
        public string Url;  
        public string LinkType;
        public IHyperlink Hyperlink;
        public string Sharer;
    }
    
    public static class ShareController
    {
        /// <summary>
        /// True only on mobile builds whose delivery config allows at least one share platform.
        /// </summary>
        public static bool IsSupportThirdShare => FeatureConfig.IsMobile && GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform;

        /// <summary>
        /// Yields WeChat and WeChat Moments when third-party sharing is supported, and nothing
        /// otherwise.
        /// </summary>
        public static IEnumerable<SocialPlatform> SupportPlatforms
        {
            get
            {
                if(IsSupportThirdShare)
                {
                    yield return SocialPlatform.WeChat;
                    yield return SocialPlatform.WeChatMoments;
                }
            }
        }
        
        public static void ReportSelectPlatform(SocialPlatform platform)
        {
            ActionTopic.ClickId t = ActionTopic.ClickId.Unknown;
            // Only the two WeChat platforms map to a click id. Any other platform leaves Unknown,
            // and no topic is published for it.
            switch (platform)
            {
                case SocialPlatform.WeChat:
                    t = ActionTopic.ClickId.ClickShareToWechat;
                    break;
                case SocialPlatform.WeChatMoments:
                    t = ActionTopic.ClickId.ClickShareToWechatMoment;
                    break;
            }

            if (t != ActionTopic.ClickId.Unknown)
            {
                App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, t));
            }
        }
        
        /// <summary>
        /// Returns null when the string is not a valid absolute URI, when any query pair lacks '=',
        /// when a key is repeated (ToDictionary throws and the catch reports the exception type),
        /// or when link-type is absent. For example, the query
        /// "?sharer=a&amp;link-type=seed&amp;sid=7" gives Sharer "a", LinkType "seed" and a
        /// SeedHyperlink whose newSeedId is "7".
        /// </summary>
        public static ShareQRCodeInfo ParseHyperlinkFromQRCode(string qrcode)
        {
            ShareQRCodeInfo parsedInfo = null;
            try
            {
                var url = new Uri(qrcode);
                // The whole query is unescaped before it is split on '&' and '='.
                var queryString = Uri.UnescapeDataString(url.Query);
                queryString = queryString.StartsWith("?") ? queryString.Substring(1) : queryString;
                // Each pair is split on every '=', and only the first two parts are used as key
                // and value.
                var infos = queryString.Split('&')
                    .Select(kvs => kvs.Split('='))
                    .ToDictionary(ss => ss[0], ss => ss[1]);
                
                parsedInfo = new ShareQRCodeInfo
                {
                    Url = qrcode,
                };
                
                // A missing key leaves the out field null.
                infos.TryGetValue("sharer", out parsedInfo.Sharer);
                infos.TryGetValue("link-type", out parsedInfo.LinkType);
                
                switch (parsedInfo.LinkType)
                {
                    case "prop-share":
                    case "prop":
                    {
                        var h = new PropHyperlink();
                        // If pid is missing, Hyperlink stays null but parsedInfo is still returned
                        // with its Url, Sharer and LinkType.
                        if (!infos.TryGetValue("pid", out h.newPropId))
                        {
                            break;
                        }
                        parsedInfo.Hyperlink = h;
                        break;
                    }
                    case "seed":
                    {
                        var h = new SeedHyperlink();
                        if (infos.TryGetValue("sid", out h.newSeedId))
                        {
                            parsedInfo.Hyperlink = h;
                        }
                        break;
                    }
                    // A missing link-type discards the whole result. An unrecognised non-null type
                    // falls through and keeps parsedInfo with a null Hyperlink.
                    case null:
                        parsedInfo = null;
                        break;
                }
            }
            catch (Exception e)
            {
                parsedInfo = null;
                GA.Report(GADesigns.Scanner_ParseError, e.GetType().Name);
            }

            return parsedInfo;
        }

        /// <summary>
        /// Each URL getter escapes the provider's URL with Uri.EscapeUriString before returning it.
        /// </summary>
        public static string GetAppDownloadUrl(string userName)
        {
            return Uri.EscapeUriString(DataCenter.UrlProvider.GetDownloadUrl(App.database,userName));
        }
        
        public static string GetShareSeedUrl(string seedID, string userName)
        {
            return Uri.EscapeUriString(DataCenter.UrlProvider.GetSeedUrl(App.database, userName, seedID));
        }

        public static string GetSharePropUrl(string propID, string userName)
        {
            return Uri.EscapeUriString(DataCenter.UrlProvider.GetPropUrl(App.database, userName, propID));
        }

        /// <summary>
        /// Wraps the image file as share content and hands it to a ShareJob tagged TransferProp.
        /// The analytics event is reported as soon as the job is constructed, not when onResult
        /// fires.
        /// </summary>
        public static void ShareProp(SocialPlatform platformType, string imageFilePath, Action<bool> onResult)
        {
            var shareContent = ShareSDKWrapper.buildShareImage(imageFilePath);
            new ShareJob(
                new ShareJob.ShareEvent
                {
                    eventType = ShareJob.ShareEventType.TransferProp,
                    sharePlatform = platformType,
                },
                shareContent,
                onResult);
            GA.Report(GADesigns.Share_Prop);
        }

        /// <summary>
        /// Same flow as ShareProp, but the job is tagged ScreenShot and a different analytics event
        /// is reported.
        /// </summary>
        public static void ShareScreenshot(SocialPlatform platformType, string imageFilePath, Action<bool> onResult)
        {
            var shareContent = ShareSDKWrapper.buildShareImage(imageFilePath);
            new ShareJob(
                new ShareJob.ShareEvent
                {
                    eventType = ShareJob.ShareEventType.ScreenShot,
                    sharePlatform = platformType,
                },
                shareContent,
                onResult);
            GA.Report(GADesigns.Share_Screenshot);
        } //ShareScreenshot()
    }
}
