/*
 * Runs the share flow for a finished game's record. View models for the entry button, the platform
 * picker and the QR panel all go out through the one callback given to Init. The current game
 * record is uploaded, and a successful result is cached. It is then shared to a chosen platform on
 * mobile, or shown as a QR code elsewhere. IsSharing is true while a share flow is open.
 * WrapWaitShareDone lets a caller hold back its next step until that flag clears. Setting CanShare
 * drops the cached upload.
 */
using System;
using System.Threading.Tasks;
using ViewComponents.Async;
using Common;
using Components.GameRecord;
using Components.Share;
using Components.UniShare;
using GameBase.EngineImport;
using UnityEngine;

namespace Components.Activity.Share
{
    public class ShareGameResultController
    {
        /// <summary>
        /// Receives every view model this controller produces; it is set by Init, and pushes made
        /// before that are dropped.
        /// </summary>
        private Action<object> actPushToView;
        /// <summary>
        /// Models pushed before a platform share starts; passing null to Init keeps whatever was
        /// stored before.
        /// </summary>
        private object[] modelsBeforeShare;

        private bool canShare;
        private bool IsSharing;
        /// <summary>
        /// Caches the last successful upload so that UploadGameRecord returns it instead of
        /// uploading again. It is cleared whenever CanShare is set.
        /// </summary>
        private GameRecordData retHeader;
        /// <summary>
        /// Holds the coroutine started by the action from WrapWaitShareDone, so that a later call
        /// can stop the earlier wait.
        /// </summary>
        private Coroutine shareCo;

        /// <summary>
        /// 初始化 控制器
        /// </summary>
        /// <param name="viewModelHandler">回到Model View</param>
        /// <param name="modelsBeforeShare">流程之前，需要处理的Model</param>
        public void Init(Action<object> viewModelHandler, object[] modelsBeforeShare = null)
        {
            actPushToView = viewModelHandler;
            if (modelsBeforeShare != null)
            {
                this.modelsBeforeShare = modelsBeforeShare;
            }

            // On first use canShare is still false, so the entry is pushed as not shareable until
            // CanShare is set.
            RefreshShareEntry();
            ResetShareStatus();
        }

        private void PushToView(object obj)
        {
            actPushToView?.Invoke(obj);
        }

        public bool CanShare
        {
            set
            {
                retHeader = null;
                if (FeatureConfig.IsMobile)
                {
                    // On mobile, sharing also needs at least one platform enabled in the delivery
                    // config. For example, value true with no enabled platform gives false.
                    canShare = value && GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform;
                }
                else
                {
                    canShare = value;
                }
                RefreshShareEntry();
            }
        }

        private void RefreshShareEntry()
        {
            PushToView(new ShareEntryViewModel(OnClickShare, canShare));
        }

        public void ResetShareStatus()
        {
            IsSharing = false;
        }

        private void OnClickShare()
        {
            // Set before either path runs, so WrapWaitShareDone waits while the picker or QR panel
            // is open.
            IsSharing = true;
            if (FeatureConfig.IsMobile)
            {
                PushToView(new ShareSelectViewModel()
                {
                    onSelect = OnSelectSharePlatform,
                    onClose = () =>
                    {
                        IsSharing = false;
                    }
                });
            }
            else
            {
                OnSelectShareQrcode();
            }
            GAImportRoom.Share.ClickEntry(false);
        }

        private void OnSelectSharePlatform(SocialPlatform platform)
        {
            if (modelsBeforeShare != null)
            {
                modelsBeforeShare.ForEach(PushToView);
            }

            // A failed upload task is reported as a failure here. A null record is caught as a
            // failure inside ShareGameRecordToWechat.
            UploadGameRecord().ContinueWithUnityContext((task) =>
            {
                if (task != null && task.IsCompletedSuccessfully)
                {
                    ShareGameRecordToWechat(platform, task.Result, HandleShareResult);
                }
                else
                {
                    HandleShareResult(false, platform);
                }
            });

            GAImportRoom.Share.ShareTo(platform);
        }

        private void OnSelectShareQrcode()
        {
            UploadGameRecord().ContinueWithUnityContext((task) =>
            {
                // The QR path needs an uploaded record with a non-empty ID; otherwise it shows a
                // failure message and ends the sharing state.
                if (task != null && task.IsCompletedSuccessfully && task.Result is { ID: { Length: > 0 } })
                {
                    var record = task.Result;
                    PushToView(new ShareWithQRCodeViewModel()
                    {
                        IsShow = true,
                        SupportPlatforms = Array.Empty<SocialPlatform>(),
                        OnClose = () =>
                        {
                            IsSharing = false;
                        },
                        QRCodeToShare = ShareSDKWrapper.buildShareRecordUrl(record.ID, record.UserName, record.GameSign)
                    });
                    // Returns so the failure message below is skipped; IsSharing stays true until
                    // the QR panel's OnClose runs.
                    return;
                }

                MessageBox.ShowMessage("分享失败：无法上传牌局回放");
                IsSharing = false;
            });
            
            GAImportRoom.Share.ShareTo("qrcode");
        }

        private void HandleShareResult(bool isSuccess, SocialPlatform platform)
        {
            if (!isSuccess)
            {
                GAImportRoom.Share.ShareFail(platform);
                MessageBox.ShowMessage("分享失败");
            }
            else
            {
                GAImportRoom.Share.ShareSucc(platform);
            }
            // Every outcome, success or failure, ends the sharing state, so a pending
            // WrapWaitShareDone wait can finish.
            IsSharing = false;
        }

        /// <summary>
        /// Returns the cached record if there is one. Otherwise it saves the current recorder when
        /// it has unsaved changes, or takes its last saved record, and uploads it. The result is
        /// null when there is no recorder, no record, or the upload throws. Only a successful
        /// upload is cached.
        /// </summary>
        private async Task<GameRecordData> UploadGameRecord()
        {
            if (retHeader != null)
            {
                return retHeader;
            }

            if (GameRecorder.Current == null)
            {
                return null;
            }

            var record = GameRecorder.Current.IsDirty ? GameRecorder.Current.Save() : GameRecorder.Current.LastSaveRec;
            if (record == null)
            {
                return null;
            }

            try
            {
                record = await App.dataUpdater.ShareRecord(record);
                retHeader = record;
                return record;
            }
            catch (Exception exp)
            {
                DebugWrapper.LogExceptionWithExtraMessage(exp, "大胜分享：上传牌局录像异常！");
                return null;
            }
        }

        private void ShareGameRecordToWechat(SocialPlatform platform, GameRecordData record, Action<bool, SocialPlatform> callback)
        { 
            // A null record or an empty ID fails at once without starting a share job.
            if (string.IsNullOrEmpty(record?.ID))
            {
                callback(false, platform);
                return;
            }

            var shareContent = ShareSDKWrapper.buildShareRecord(record.ID, record.UserName, record.GameSign, record.Score);

            OnGetRecordShareResult(platform, shareContent, callback);
        }

        private void CloseShareSelectView()
        {
            IsSharing = false;
            PushToView(new ShareSelectViewModel() { close = true });
            RefreshShareEntry();
        }

        private void OnGetRecordShareResult(SocialPlatform platform, ShareContent content, Action<bool, SocialPlatform> callback)
        {
            new ShareJob(
                new ShareJob.ShareEvent()
                {
                    eventType = ShareJob.ShareEventType.BigWin,
                    sharePlatform = platform,
                    gameType = App.database.NowUserScene.GameType.ToServerGameType(),
                    serverType = App.database.NowUserScene.ServerGameName
                },
                content, (isOK) =>
                {
                    if (isOK)
                    {
                        // On success, the picker is closed and the entry refreshed before the
                        // callback reports success. This also clears IsSharing.
                        CloseShareSelectView();
                        callback(true, platform);
                    }
                    else
                    {
                        callback(false, platform);
                    }
                });
        }

        public Action WrapWaitShareDone(Action onShareDone)
        {
            // When sharing is off, the caller's action is returned unchanged and runs without
            // waiting.
            if (!canShare)
            {
                return onShareDone;
            }

            return () =>
            {
                // Stops any wait left from an earlier call, so that earlier deferred action never
                // runs and only the latest one does.
                if (shareCo != null)
                {
                    AppController.Instance.StopCoroutine(shareCo);
                    shareCo = null;
                }

                shareCo = AppController.Instance.StartCoroutine(PureCoroutine.WaitWhile(() => IsSharing, 2f, () =>
                {
                    // Clears IsSharing before continuing, so a flag left set cannot hold up the
                    // next wait.
                    ResetShareStatus();
                    onShareDone();
                }));
            };
        }
    }
}
