/*
 * Shares a red-packet prop and shows who received it. Before anything is shared the receiver is
 * queried: if someone already took the packet their info is shown, otherwise the packet URL is
 * fetched and the share view opens. PC shows only the scan view, while other platforms add a
 * platform picker. Closing either view queries the receiver again, so a packet claimed in the
 * meantime ends on the receiver view.
 */
using System;
using System.Linq;
using Components.Prop.View;
using Components.UniShare;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;
using DG.Tweening;
using Common;
using Components.ExceptionTrack;
using GameBase;
using Components.Share;
using UnityEngine.Assertions.Must;
using BestHTTP.Authentication;
using Components.Config;
using Zalnotia;
using UniRx;

namespace Components.Prop
{
    /// <summary>
    /// 微信分享
    /// </summary>
    public class ShareRedPacketPropCtrler : SubCtrler
    {
        private const string TAG = "#ShareRedPacketPropCtrler#";

        public Action onRedPacketReceived;

        /// <summary>
        /// Read from the login info on each access, so it follows the current account.
        /// </summary>
        private string Username
        {
            get { return AppController.Instance.getUserLoginInfo().userName; }
        }

        public void ShowRedPacketPropShareView(Property redPacketProp)
        {
            // On mobile the share needs at least one configured platform; otherwise a message is
            // shown and nothing is queried.
            if (FeatureConfig.IsMobile && !GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform)
            {
                MessageBox.ShowMessage("当前平台暂不支持此操作");
                return;
            }

            GAImportProp.ShareRedPacketProp(redPacketProp.name);
            // The URL is fetched only when the query finds no receiver yet.
            QueryRedPacketReceiver(redPacketProp, () =>
            {
                App.dataUpdater.GetOrSyncPropRedPacketUrl(redPacketProp.propId)
                    .Subscribe(redPacketUrl =>
                    {
                        ShowShareRedPacketView(redPacketProp, redPacketUrl);
                    }, err => { MessageBox.ShowMessage(ExceptionFormatter.ToUserFriendlyString(err)); });
            });
        }

        private void ShowShareRedPacketView(Property redPacketProp, string redPacketUrl)
        {
            // A null URL opens nothing and shows no message.
            if (redPacketUrl == null)
            {
                return;
            }

            // The share view gets the URL and the PC flag; on PC its scan close handler takes the
            // place of the picker's onClose.
            PushToView(new RedPacketPropShareView.Model()
            {
                isShow = true,
                redPacketProp = redPacketProp,
                redPacketUrl = redPacketUrl,
                isPC = FeatureConfig.IsPC,
                onClosePCScan = () =>
                {
                    CloseRedPacketReceivedView();
                    // Querying again without a callback means nothing more happens while the
                    // packet is unclaimed; a found receiver replaces the view with the receiver
                    // info.
                    QueryRedPacketReceiver(redPacketProp);
                    GAImportProp.CancelRedPacketScan(redPacketProp.name);
                },
            });

            if (!FeatureConfig.IsPC)
            {
                PushToView(new ShareSelectViewModel()
                {
                    isShowMask = false,
                    isCloseWhenCanceled = false,
                    onSelect = (p) => { ShareRedPacketProp(p, redPacketProp, redPacketUrl); },
                    onClose = () =>
                    {
                        CloseRedPacketReceivedView();
                        QueryRedPacketReceiver(redPacketProp);
                        GAImportProp.CancelRedPacketShare(redPacketProp.name);
                    },
                });
            }
        }

        /// <summary>
        /// Syncs the prop and branches on redPacketReceiver: non-null shows the receiver view, null
        /// runs onNoReceiver. Failures show a friendly message.
        /// </summary>
        private void QueryRedPacketReceiver(Property redPacketProp, Action onNoReceiver = null)
        {
            Waiting.CreateInstance("领取信息查询中");
            App.dataUpdater.SyncPropNewInfoWhenUse(redPacketProp).Subscribe(respProp =>
            {
                Waiting.ClearInstance();
                if (respProp.redPacketReceiver != null)
                {
                    ShowRedPacketPropReceiverInfo(respProp);
                }
                else
                {
                    onNoReceiver?.Invoke();
                }
            }, err =>
            {
                Waiting.ClearInstance();
                MessageBox.ShowMessage(ExceptionFormatter.ToUserFriendlyString(err));
            });
        }

        private void ShareRedPacketProp(SocialPlatform platform, Property redPacketProp, string redPacketUrl = "")
        {
            GAImportProp.ShareRedPacketPropPlatform(platform.ToString());
            // In the editor the URL is opened in the browser and reported as a successful share.
            if (FeatureConfig.IsInEditor)
            {
                UnityEngine.Application.OpenURL(redPacketUrl);
                OnShareRedPacketPropCallback(true, redPacketProp);
                return;
            }

            // Requires a redPacket reward; First throws if the prop has none.
            var reward = redPacketProp.rewards.First(x => x.type == PropertyRewardType.redPacket);
            var shareContent = ShareSDKWrapper.buildRedPacketPropShareContent(reward.redPacketActName, Username,
                reward.redPacketAmount, redPacketUrl);

            new ShareJob(new ShareJob.ShareEvent()
            {
                eventType = ShareJob.ShareEventType.RedPacket,
                sharePlatform = platform
            }, shareContent, (bool shareResult) =>
            {
                OnShareRedPacketPropCallback(shareResult, redPacketProp);
            });
        }

        /// <summary>
        /// Closes both the red-packet view and the platform picker together.
        /// </summary>
        private void CloseRedPacketReceivedView()
        {
            PushToView(new RedPacketPropShareView.Model()
            {
                isShow = false,
            });

            PushToView(new ShareSelectViewModel()
            {
                close = true
            });
        }

        private void OnShareRedPacketPropCallback(bool shareResult, Property redPacketProp)
        {
        }

        /// <summary>
        /// Shows the receiver's wechatNickName and closes the picker; confirming closes the views
        /// and calls onRedPacketReceived, which must be assigned by then.
        /// </summary>
        private void ShowRedPacketPropReceiverInfo(Property redPacketProp)
        {
            GAImportProp.ShowRedPacketPropReceiver(redPacketProp.name);
            PushToView(new RedPacketPropShareView.Model()
            {
                isShow = true,
                redPacketProp = redPacketProp,
                isReceived = true,
                receiptUserName = redPacketProp.redPacketReceiver.wechatNickName,
                onConfirm = () =>
                {
                    CloseRedPacketReceivedView();
                    onRedPacketReceived.Invoke();
                },
            });

            PushToView(new ShareSelectViewModel()
            {
                close = true
            });
        }
    }
}
