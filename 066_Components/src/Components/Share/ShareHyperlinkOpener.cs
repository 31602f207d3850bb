/*
 * Opens a share hyperlink. After the link's ShareDelay, it builds share content according to the
 * content type: a screenshot saved to a cache file, an image taken from the cache or downloaded,
 * plain text, or a webpage whose URL is filled by FillUrl. It then sends that content through the
 * link's channel and reports the outcome to the server. The channel handlers turn callback-based
 * UI flows into tasks using TaskCompletionSource. When the link has no content and at least one
 * social platform is allowed, a full-screen screenshot share is started instead. The same
 * hyperlink object is returned in every case.
 */
using System;
using System.Threading.Tasks;
using Components.Extend;
using Components.GlobalScene;
using Components.ResourceProvider;
using Components.ServerEvent;
using Components.UI.PlayerList;
using Components.UniShare;
using GameBase;
using GameBase.Http;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.User;
using UniRx;
using UnityEngine;
using ViewComponents;
using ViewComponents.ScreenCapture;
using Zalnotia;
using static Components.DataCenter.UrlProvider;

namespace Components.Share
{
    public class ShareHyperlinkOpener : AHyperlinkOpener<ShareHyperlink>
    {
        private readonly ShareScreenShotCtrler _shareScreenShotCtrler;
        private readonly FriendsViewCtrler _friendsViewCtrler;
        private readonly WebResourceDownloader _downloader = new WebResourceDownloader();

        public ShareHyperlinkOpener(ShareScreenShotCtrler screenShotCtrler, FriendsViewCtrler friendsViewCtrler)
        {
            _shareScreenShotCtrler = screenShotCtrler;
            _friendsViewCtrler = friendsViewCtrler;
        }

        public override async Task<ShareHyperlink> OpenAsync(ShareHyperlink hyperlink)
        {
            // ShareDelay is read as milliseconds.
            await Task.Delay(TimeSpan.FromMilliseconds(hyperlink.ShareDelay));

            var content = hyperlink.Content;
            // Content of type Invalid skips both branches, so nothing is shared.
            if (content != null && content.type != ShareHyperlink.ShareContentType.Invalid)
            {
                ShareContent shareContent = null;
                switch (content.type)
                {
                    case ShareHyperlink.ShareContentType.Screenshot:
                    {
                        // A fixed file name, so each screenshot share overwrites the previous
                        // file.
                        var tmpPath = CacheHelper.GetFullPath("_share_hyperlink_screenshot.jpg");
                        shareContent = ShareSDKWrapper.buildShareImage(await TakeScreenshot(tmpPath));
                    }
                        break;
                    case ShareHyperlink.ShareContentType.Image:
                    {
                        var url = content.image;
                        // The cache name is derived from the URL, so sharing the same image again
                        // reuses the saved file without downloading it.
                        var savePath = CacheHelper.GetFullPath(CacheHelper.url2CacheName(url));
                        var fileExists = System.IO.File.Exists(savePath);

                        if (!fileExists)
                        {
                            // The download's success flag stands in for whether the file now
                            // exists.
                            fileExists = await _downloader.Download(url, savePath);
                        }

                        if (fileExists)
                        {
                            shareContent = ShareSDKWrapper.buildShareImage(savePath);
                        }
                        else
                        {
                            // shareContent stays null here, so no share is attempted and no result
                            // is reported.
                            MessageBox.ShowMessage("分享失败：无法获取图片");
                        }
                    }
                        break;
                    case ShareHyperlink.ShareContentType.Text:
                        shareContent = new ShareContentText()
                        {
                            Text = content.text,
                            ContentType = ContentType.Text
                        };
                        break;
                    case ShareHyperlink.ShareContentType.Webpage:
                        var webpageUrl = FillUrl(content.webpage);
                        shareContent = ShareSDKWrapper.buildShareUrl(content.title, content.desc, webpageUrl);
                        break;
                }

                // Content types not handled above also leave shareContent null and skip both
                // sharing and reporting.
                if (shareContent != null)
                {
                    var shareSuccess = await ShareTo(shareContent, hyperlink.Channel);
                    ReportShareResult(hyperlink, shareSuccess);
                }
            }
            else if (content == null && CanShareToSocialPlatform)
            {
                _shareScreenShotCtrler.CreateShareFullScreenShot(null, null, null, null);
            }


            return hyperlink;
        }

        /// <summary>
        /// Read from the game config on each access rather than cached.
        /// </summary>
        private bool CanShareToSocialPlatform => Common.GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform;

        private async Task<bool> ShareTo(ShareContent shareContent, ShareHyperlink.ShareChannel channel)
        {
            switch (channel)
            {
                case ShareHyperlink.ShareChannel.NornerioFriend:
                    return await ShareToNornerioFriend(shareContent);
                case ShareHyperlink.ShareChannel.QRCode:
                    return await ShareToScan(shareContent);
                case ShareHyperlink.ShareChannel.WeChat:
                    return await ShareToSocialPlatform(shareContent, SocialPlatform.WeChat);
                case ShareHyperlink.ShareChannel.WeChatMoments:
                    return await ShareToSocialPlatform(shareContent, SocialPlatform.WeChatMoments);
                // Unlisted channels resolve to false, which is then reported as a failed share.
                default:
                    return false;
            }
        }

        private async Task<string> TakeScreenshot(string savePath)
        {
            var rd = await ViewComponents.ScreenCapture.ScreenShot.Take(new ScreenShotOptions()
            {
                CameraOptions = _shareScreenShotCtrler.BuildCameraOptions(null)
            });
            // The captured texture is destroyed in finally, so it is released even if JPG encoding
            // or the file write throws.
            try
            {
                System.IO.File.WriteAllBytes(savePath, rd.Resource.EncodeToJPG());
            }
            finally
            {
                UnityEngine.Object.Destroy(rd.Resource);
            }
            return savePath;
        }

        private Task<bool> ShareToSocialPlatform(ShareContent shareContent, SocialPlatform platformType)
        {
            if (!CanShareToSocialPlatform)
            {
                return Task.FromResult(false);
            }

            var tsc = new TaskCompletionSource<bool>();

            // The share result arrives through the callback. That callback shows a message and
            // completes the task the caller is awaiting.
            new ShareJob(platformType, shareContent, succ =>
            {
                MessageBox.ShowMessage(succ ? "分享成功" : "分享失败");
                tsc.SetResult(succ);
            }, null);

            return tsc.Task;
        }

        private Task<bool> ShareToNornerioFriend(ShareContent shareContent)
        {
            // Only text content can be sent as letters. Any other content resolves to false at
            // once.
            if (!(shareContent is ShareContentText txt))
            {
                return Task.FromResult(false);
            }

            var tsc = new TaskCompletionSource<bool>();
            // The first callback receives the selected users and sends one letter per user,
            // awaiting each send in turn before hiding the list and resolving true. The second
            // callback resolves false.
            _friendsViewCtrler.ShowFriendList(async users =>
            {
                foreach (var u in users)
                {
                    await ClientSendEventComm.SendLetterEvent(u.userName, App.database.CurrentUsername, txt.Text).ToTask();
                }

                _friendsViewCtrler.HideFriendList(PlayerListLayoutType.OnlyList);
                tsc.SetResult(true);
            }, () => { tsc.SetResult(false); }, PlayerListLayoutType.OnlyList);
            return tsc.Task;
        }

        private Task<bool> ShareToScan(ShareContent shareContent)
        {
            // Only webpage content can be shown as a QR code. Any other content resolves to false
            // at once.
            if (!(shareContent is ShareContentWebpage web))
            {
                return Task.FromResult(false);
            }

            // Publishes a view model that shows the webpage URL as a QR code, with the content
            // description as tips and an empty platform list.
            App.viewModelPubsub.Publish(new ShareWithQRCodeViewModel()
            {
                IsShow = true,
                SupportPlatforms = new SocialPlatform[] { },
                QRCodeToShare = web.Url,
                Tips = shareContent.Description
            });
            // Resolves true as soon as the QR view is requested, without waiting for any user
            // action.
            return Task.FromResult(true);
        }

        private void ReportShareResult(ShareHyperlink hyperlink, bool succ)
        {
            // Sends an event with the share type, content type, channel and success flag as
            // keyword pairs. The content type and channel are converted to keywords through their
            // bound names. The method does not wait on the send.
            ClientSendEventComm.SendEvent(
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("type"), ServerEvent.Keyword.Action.ShareHyperlinkCallback),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("share/content-type"),
                    ExtendCommField.GetCommField(hyperlink.Content.type).GetBindName().ToKw()),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("share/channel"),
                    ExtendCommField.GetCommField(hyperlink.Channel).GetBindName().ToKw()),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("share/success?"), Edn.NewEBool(succ))).ForceRun();
        }
    }
}
