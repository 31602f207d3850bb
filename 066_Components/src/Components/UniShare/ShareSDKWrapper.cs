/*
 * Static facade over the app's share client. It builds webpage and image share payloads and
 * forwards share, auth and user-info requests. Every callback is wrapped so that it is posted
 * through RunOnUnityScheduler instead of being called directly. IsClientValid is always false in
 * the editor, and ShareAdvertisement does nothing at all when the target client is not valid.
 */
using System.Collections;
using ViewComponents;
using ViewComponents.Async;
using System;
using Components.DataCenter;

namespace Components.UniShare
{
    public class ShareSDKWrapper
    {
        private static UniShareClient shareClient => Components.App.uniShare;

        public static bool IsClientValid(SocialPlatform channel)
        {
            return !Components.FeatureConfig.IsInEditor && shareClient.IsClientValid(channel);
        }

        /// <summary>
        /// Adapts a handler delegate into a four-argument action that defers the call to the Unity
        /// scheduler. DynamicInvoke binds the four arguments at call time, so the handler must
        /// accept exactly these parameter types.
        /// </summary>
        private static Action<int, ResponseState, SocialPlatform, Hashtable>
            WrapCallback(Delegate callback) => delegate (int arg1, ResponseState arg2, SocialPlatform arg3,
            Hashtable arg4)
        {
            UnitySynchronizationContext.RunOnUnityScheduler(() =>
            {
                callback.DynamicInvoke(arg1, arg2, arg3, arg4);
            });
        };

        public static int ShareContent(SocialPlatform channel, ShareContent sc, ShareHandler callback)
        {
            // The wrapped action's Invoke is turned back into a ShareHandler so the client
            // receives the delegate type it expects; GetAuthInfo and GetUserInfo do the same with
            // their own handler types.
            return shareClient.ShareContent(channel,
                sc,
                new ShareHandler(WrapCallback(callback).Invoke));
        }

        public static void GetAuthInfo(SocialPlatform channel, AuthHandler callback)
        {
            shareClient.GetAuthInfo(channel,
                new AuthHandler(WrapCallback(callback).Invoke));
        }

        public static void GetUserInfo(SocialPlatform channel, UserInfoHandler callback)
        {
            shareClient.GetUserInfo(channel,
                new UserInfoHandler(WrapCallback(callback).Invoke));
        }

        /// <summary>
        /// 分享广告内容
        /// </summary>
        public static void ShareAdvertisement(SocialPlatform channel, string title, string content, string url,
            string adImgPath, ShareHandler callback)
        {
            // For an invalid channel no callback is ever invoked, so the caller gets no
            // notification.
            if (IsClientValid(channel))
            {
                // The advertisement is shared as an image, with the title and description added to
                // that image payload.
                ShareContent shareContent = buildShareImage(adImgPath);
                shareContent.SetTitle(title);
                shareContent.SetDescription(content);
                ShareContent(channel, shareContent, callback);
            }
        }

        public static string buildShareRecordUrl(string recordID, string userName, string gameSign)
        {
            // Every "3D" substring is removed from the game sign and the result is lowercased, so
            // "3DAbc" becomes "abc". The whole URL is then escaped, which covers the raw username
            // too.
            string urlGame = gameSign.Replace("3D", "").ToLower();
            return
                Uri.EscapeUriString(UrlProvider.GetShareRecordUrl(App.database, recordID, userName, urlGame)); //用户名不需要Hex加密
        }

        public static ShareContent buildShareRecord(string recordId, string user, string gameSign, long winWuxing)
        {
            string sGame = Configs.GetGameConfig(gameSign).GameName;
            string title = Common.GameConfig.Instance().App.GameName + "精彩牌局分享";
            // The wording depends on the sign of winWuxing: a positive value selects the win word,
            // zero or negative selects the loss word. The raw value is printed as is, so a loss
            // shows its negative number.
            string sTip = $"你的好友“{user}”在{sGame}{(winWuxing > 0 ? "赢" : "输")}了{winWuxing}悟性精彩牌局，赶紧围观！";
            return buildShareUrl(title, sTip, buildShareRecordUrl(recordId, user, gameSign));
        }

        public static ShareContent buildRedPacketPropShareContent(string actName, string userName, long amount,
            string url)
        {
            // amount is divided by 100 and shown with up to two decimals. For example, 1250
            // becomes 12.5 and 1200 becomes 12.
            string description = string.Format("你的好友“{0}”送来{1:0.##}元大红包，点击即领取，手快有，手慢没",
                userName, amount / 100f);
            return buildShareUrl(actName, description, url);
        }

        public static ShareContent buildShareUrl(string title, string description, string url, byte[] thumb = null)
        {
            ShareContent sc = new ShareContentWebpage();
            sc.SetTitle(title);
            sc.SetDescription(description);
            // When no thumbnail is passed, the app logo bytes are loaded from Resources again on
            // every call.
            sc.ThumbData = thumb ?? GetAppLogoThumb();
            ((ShareContentWebpage)sc).SetUrl(url);
            sc.SetContentType(ContentType.Webpage);
            return sc;
        }

        public static ShareContent buildShareImage(string imagePath)
        {
            ShareContent sc = new ShareContentImage();
            ((ShareContentImage)sc).SetImagePath(imagePath);
            sc.SetContentType(ContentType.Image);
            return sc;
        }

        private static byte[] GetAppLogoThumb()
        {
            // Reads the raw bytes of a TextAsset resource to use as the share thumbnail.
            return UnityEngine.Resources.Load<UnityEngine.TextAsset>("AppLogoThumb.png").bytes;
        }
    }
}
