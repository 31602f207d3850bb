/*
 * Manages giving props to other users: starting a transfer, sharing it by QR code or sending it to
 * a named friend, cancelling it, and accepting a received one. Both sending paths go through
 * TransferProp, which copies the server's status and transferring flag onto the caller's Property
 * before the follow-up runs. That flag gates the entry points: Transfer and CancelTransfer refuse
 * the wrong state, while TransferPropToUser skips the server step when the prop is already
 * transferring.
 */
using System;
using System.Linq;
using Components.ExceptionTrack;
using Components.GlobalScene;
using Components.Prop.View;
using Components.ScreenShot;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using Components.Share;
using Components.Topic;
using Components.UniShare;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;
using UniRx;
using UnityEngine;
using ViewComponents.ScreenCapture;

namespace Components.Prop
{
    public class PropTransferCtrler : SubCtrler
    {
        private const string TAG = "#PropTransferCtrler#";
        const string HaveBeenTransferedTip = "该道具已经转赠过，无法再次转赠， 请刷新数据！";

        /// <summary>
        /// Starts a transfer, then offers it as a QR code with share buttons; onTransferDone fires
        /// on each platform pick, not when the transfer request succeeds.
        /// </summary>
        public void Transfer(Property propToTrans, Action<Property> onTransferDone)
        {
            if (propToTrans.transferring)
            {
                MessageBox.ShowMessage(HaveBeenTransferedTip);
                return;
            }

            // Runs only after the server accepted the transfer; on failure TransferProp has
            // already shown its own tips and this callback never runs.
            this.TransferProp(propToTrans, prop =>
            {
                var username = App.database.CurrentUsername;
                // The URL combines the prop id and the current user name, and the same value is
                // used both in the QR code and in the screenshot.
                var url = ShareController.GetSharePropUrl(prop.propId, username);

                // 展示二维码
                PushToViewNoBlocking(new ShareWithQRCodeViewModel()
                {
                    IsShow = true,
                    QRCodeToShare = url,
                    SupportPlatforms = ShareController.SupportPlatforms.ToArray(),
                    OnSelectPlatform = platform =>
                    {
                        ShareController.ReportSelectPlatform(platform);
                        // Picking a platform opens a screenshot composition whose callback
                        // captures the full screen, saves it as a JPEG in the cache folder and
                        // shares that file to the chosen platform.
                        PushToViewNoBlocking(ScreenshotImageViewModel.ShareProp(username, prop, url, async option =>
                        {
                            var resultPath = CacheHelper.GetFullPath("screenShotTmp.jpg", "cache");
                            var file = await ViewComponents.ScreenCapture.ScreenShot.Take(new ScreenShotOptions()
                                {
                                    CameraOptions = option.CameraOptions,
                                    onCaptureGPUFrame = () => PushToView(ScreenshotImageViewModel.Hide()),
                                    Width = Screen.width,
                                    Height = Screen.height,
                                });
                            ScreenShotHelper.SaveAsJpgFileThenDestroyResource(file, resultPath);
                            ShareController.ShareProp(platform, resultPath, result =>
                            {
                                // Only a successful share closes the QR view, so after a failed
                                // share another platform can still be picked.
                                if (result)
                                {
                                    CloseShareView();
                                }
                            });
                        }));
                        // Runs right after the screenshot view is pushed, without waiting for the
                        // capture or the share result, and again on every later platform pick.
                        onTransferDone?.Invoke(prop);
                    }
                });
                GA.Report(GADesigns.Share_ShowQRCode);

                // Disposing the previous subscription first keeps at most one login listener alive
                // across repeated transfers.
                closeShareSelectViewDisposable?.Dispose();
                closeShareSelectViewDisposable = App.Topics.Subscribe((LoginSuccessTopic topic) =>
                {
                    // A switch to another account closes the QR view, whose URL holds the previous
                    // user name.
                    if (topic.IsUserChanged)
                    {
                        CloseShareView();
                    }
                });
            });
        }

        private void CloseShareView()
        {
            PushToView(new ShareWithQRCodeViewModel()
            {
                IsShow = false
            });
        }

        /// <summary>
        /// Sends a prop to a named user: a prop already transferring goes straight to the upload,
        /// otherwise TransferProp runs first and the upload happens only if it succeeds.
        /// </summary>
        public void TransferPropToUser(Property propToTrans, string userName, Action<bool> onTransferDone)
        {
            if (propToTrans.transferring)
            {
                SendToTransfer(propToTrans, userName, onTransferDone);
                return;
            }

            this.TransferProp(propToTrans, prop => SendToTransfer(prop, userName, onTransferDone));
        }

        IDisposable closeShareSelectViewDisposable;

        /// <summary>
        /// Uploads a PropTransferToFriend action keyed by seed id, with the recipient, prop id,
        /// name, seed id and expiry as EDN keyword/value pairs.
        /// </summary>
        private void SendToTransfer(Property propToTrans, string userName, Action<bool> onTransferDone)
        {
            //发送成功，由服务端执行发送的任务
            ClientSendEventComm.UploadAction(Keyword.Action.PropTransferToFriend, propToTrans.propSeed.seedId, null,
                new Tuple<Zalnotia.Edn, Zalnotia.Edn>(
                    EdnHelper.ParseKw("event/to"),
                    EdnHelper.ToEString(userName)
                ),
                new Tuple<Edn, Edn>(
                    EdnHelper.ParseKw("prop-id"),
                    EdnHelper.ToEString(propToTrans.propId)
                ),
                new Tuple<Edn, Edn>(
                    EdnHelper.ParseKw("prop-name"),
                    EdnHelper.ToEString(propToTrans.name)
                ),
                new Tuple<Edn, Edn>(
                    EdnHelper.ParseKw("seed-id"),
                    EdnHelper.ToEString(propToTrans.propSeed.seedId)
                ),
                new Tuple<Edn, Edn>(
                    EdnHelper.ParseKw("expired-at"),
                    Edn.NewEInteger(propToTrans.validTo)
                )
            );

            // Reports true as soon as the upload call returns, without a server reply, so callers
            // never receive false from this method.
            onTransferDone?.Invoke(true);
        }

        /// <summary>
        /// Shared server step for both sending paths: shows a waiting overlay, requests the
        /// transfer and on success updates the given Property in place before passing that same
        /// object to afterTransferHandle.
        /// </summary>
        private void TransferProp(Property propToTrans, Action<Property> afterTransferHandle)
        {
            Waiting.CreateInstance("正在转赠...");
            App.dataUpdater.TransferProp(propToTrans.propId)
                .Subscribe(
                    (resp) =>
                    {
                        Waiting.ClearInstance();
                        GAImportProp.TransPropFinish(propToTrans.name,true);
                        var respProp = resp;
                        propToTrans.status = respProp.status;
                        propToTrans.transferring = respProp.transferring;

                        afterTransferHandle?.Invoke(propToTrans);
                    }, err =>
                    {
                        Waiting.ClearInstance();
                        // Server rejections show the server's message; any other failure is
                        // treated as a network problem and logged with its exception.
                        if (err is ErrorRespException errorResp)
                        {
                            MessageBox.BadServerRespTips(errorResp.Message);
                            GAImportProp.TransPropFinish(propToTrans.name,false);
                        }
                        else
                        {
                            GAImportProp.TransPropFinish(propToTrans.name,false);
                            MessageBox.BadNetworkTips();
                            DebugWrapper.LogExceptionWithExtraMessage(err,"调用转赠道具接口失败");
                        }
                    }
                );
        }

        /// <summary>
        /// Cancels a pending transfer; requires the transferring flag, and on success copies status
        /// and transferring back onto the given prop before calling onCancelDone.
        /// </summary>
        public void CancelTransfer(Property propToCancelTrans, Action<Property> onCancelDone)
        {
            if (!propToCancelTrans.transferring)
            {
                MessageBox.ShowMessage("该道具已经取消转赠过，无法再次取消转赠， 请刷新数据！");
                return;
            }

            Waiting.CreateInstance("取消转赠...");
            App.dataUpdater.TransferProp(propToCancelTrans.propId)
                .Subscribe(
                    (resp) =>
                    {
                        Waiting.ClearInstance();
                        GAImportProp.CancelTransPropFinish(propToCancelTrans.name, true);
                        var respProp = resp;
                        propToCancelTrans.status = respProp.status;
                        propToCancelTrans.transferring = respProp.transferring;

                        onCancelDone?.Invoke(propToCancelTrans);
                    }, err =>
                    {
                        Waiting.ClearInstance();
                        if (err is ErrorRespException errorResp)
                        {
                            GAImportProp.CancelTransPropFinish(propToCancelTrans.name, false);
                            MessageBox.BadServerRespTips(errorResp.Message);
                        }
                        else
                        {
                            GAImportProp.CancelTransPropFinish(propToCancelTrans.name, false);
                            MessageBox.BadNetworkTips();
                        }
                    }
                );
        }

        /// <summary>
        /// Claims a prop sent by another user. The observable is cold, so nothing is requested
        /// until it is subscribed; it emits the accepted prop or an error whose message is meant
        /// for display.
        /// </summary>
        public IObservable<Property> AcceptTransfer(Property prop)
        {
            return Observable.Create((IObserver<Property> sub) =>
            {
                var propId = prop.propId;
                return App.dataUpdater.AcceptProp(propId)
                    .Subscribe((resp) =>
                        {
                            var respProp = resp;
                            if (respProp != null)
                            {
                                // The server may answer with an expired prop; that becomes an
                                // error naming the giver from the local prop and the item from the
                                // response.
                                if (respProp.status == PropertyStatus.expired)
                                {
                                    GAImportProp.AcceptPropFinish(propId,false);
                                    var errMsg = $"噢！非常遗憾！<color=yellow>“{prop.owner.userName}”</color>转赠的<color=yellow>{respProp.name}</color>已经过期.";
                                    sub.OnError(new Exception(errMsg));
                                    return;
                                }

                                GAImportProp.AcceptPropFinish(propId,true);
                                sub.OnNext(respProp);
                            }
                            else
                            {
                                // A null response body is reported as a malformed response.
                                sub.OnError(new Exception("响应格式异常"));
                            }
                        },
                        err1 =>
                        {
                            if (err1 is ErrorRespException errorResp)
                            {
                                GAImportProp.AcceptPropFinish(propId,false);
                                sub.OnError(new Exception(errorResp.Message));
                                return;
                            }

                            // Other failures re-sync the prop to explain the cause: if the current
                            // user owns it, this was an attempt to claim one's own gift, otherwise
                            // its new owner already claimed it.
                            GAImportProp.AcceptPropFinish(propId,false);
                            // 刷新此道具的最新状态
                            App.dataUpdater.SyncProp(propId)
                                .Subscribe(lastPropInfo =>
                                {
                                    if (lastPropInfo != null)
                                    {
                                        string errMsg = string.Empty;
                                        if (App.database.IsOwnedByCurrentUser(prop))
                                        {
                                            errMsg = "很抱歉！不能领取自己的赠送道具";
                                        }
                                        else
                                        {
                                            errMsg = $"<color=yellow>“{lastPropInfo.name}”</color>已经被</color>“{lastPropInfo.owner.userName}”</color>领走了";
                                        }

                                        sub.OnError(new Exception(errMsg));
                                    }
                                    else
                                    {
                                        // Without fresh info the original accept error passes
                                        // through unchanged; a failing sync forwards its own error
                                        // instead.
                                        sub.OnError(err1);
                                    }
                                }, err2 => { sub.OnError(err2); });

                            // Logged right after the sync is started, before its result arrives.
                            DebugWrapper.LogException(err1);
                        });
            });
        }
    }
}
