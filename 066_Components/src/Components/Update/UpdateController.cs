/*
 * Runs an in-app update. It pulls a remote update config, then either opens a download page in the
 * browser, downloads and applies a patch, or downloads a full package, and finally installs.
 * UpdateController is a state machine: its public entry points set flags, reset finished statuses
 * and call DoStatus, which acts on the current StatusType. Each step sets the next status and
 * re-enters DoStatus, often from an async callback such as the config query, the size query, the
 * end of a download or the end of a patch. Every status change is published as an
 * UpdateVersionTopic. UpdateDownloader wraps a single Downloader job, hashes the blocks as they
 * arrive and reports a result string that OnDownloadFinished maps to the next status.
 */
using Common;
using Components;
using Components.Network;
using Components.ProcessComm;
using Components.SystemWrapper;
using Components.Topic;
using Components.UI;
using static Configs;
using GameBase;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Update
{
    using Path = System.IO.Path;
    /// <summary>
    /// Holds one update flow at a time; _updateJob, _downloader and the cancel flags are shared by
    /// every step, so the steps depend on DoStatus running them in order.
    /// </summary>
    public class UpdateController
    {
        /// <summary>
        /// To* states wait to be acted on, *ing states are in progress, and the rest are outcomes;
        /// Check turns the failure and no-new-version outcomes back into Null so a new check starts
        /// over.
        /// </summary>
        public enum StatusType
        {
            /// <summary>
            /// Null means nothing has been done yet; DoStatus handles it by calling InitState,
            /// which moves on to ToPullConfig.
            /// </summary>
            Null, 
            ToPullConfig, 
            PullingConfig, 
            ToDownloadPatch, 
            DownloadingPatch, 
            ToPatch, 
            Patching, 
            ToDownloadPkg, 
            DownloadingPkg, 
            ToInstall, 
            ToOpenUrl, 
            /// <summary>
            /// NoConfig, NoNewVersion and PkgUrlEmpty have no case in DoStatus, so they stay put
            /// until Check resets them.
            /// </summary>
            NoConfig, 
            NoNewVersion, 
            DownloadPatchErr, 
            PatchFail, 
            PkgUrlEmpty, 
            DownloadPkgErr
        }

        /// <summary>
        /// Counted in megabytes and multiplied by 1024 * 1024 before it is compared with a byte
        /// count, so the limit is 10,485,760 bytes.
        /// </summary>
        private const int AndroidWifiAutoDownloadMaxSizeMb = 10;

        /// <summary>
        /// Manual checks are offered only when FeatureConfig.AppType is NORNERIO.
        /// </summary>
        public bool IsAllowManualCheck => FeatureConfig.AppType == AppType.NORNERIO;

        /// <summary>
        /// All four conditions must hold, including the delivery-channel check below; the
        /// settings-page check uses the same rule.
        /// </summary>
        public bool IsCheckWhenLaunch => FeatureConfig.AppType == AppType.NORNERIO && FeatureConfig.IsProjectIntegrated && FeatureConfig.IsPlatformNeedCheckUpdate && IsNeedCheckDeliveryChannel;
        public bool IsCheckWhenOpenSettings => FeatureConfig.AppType == AppType.NORNERIO && FeatureConfig.IsProjectIntegrated && FeatureConfig.IsPlatformNeedCheckUpdate && IsNeedCheckDeliveryChannel;
        /// <summary>
        /// Only these four delivery channels update themselves; any other channel yields false,
        /// which turns off the launch and settings checks.
        /// </summary>
        public bool IsNeedCheckDeliveryChannel
        {
            get
            {
                return GameConfig.Instance().App.AppDeliveryChannel == AppDeliveryChannel.LocalBuild
                       || GameConfig.Instance().App.AppDeliveryChannel == AppDeliveryChannel.OfficialAndroid
                       || GameConfig.Instance().App.AppDeliveryChannel == AppDeliveryChannel.AppleStore
                       || GameConfig.Instance().App.AppDeliveryChannel == AppDeliveryChannel.MacAppStore;
            }
        }

        /// <summary>
        /// True if the user declined the download on either kind of network or declined the
        /// install; forced updates skip these flags when they decide whether to prompt.
        /// </summary>
        public bool IsUserCancel { get { return _isUserCancelUpdate ||_isUserCancelUpdateInMobile  || _isUserCancelInstall;}}

        // ===============
        #region 公共接口
        // ===============
        public void ManualCheck(bool isPopMessageBox = true)
        {
            // A manual check always passes resetState, which clears earlier declines and the pull
            // throttle, so an explicit request is never blocked by them.
            Check(true, isPopMessageBox, true);
        }
        /// <summary>
        /// Probes the update, PC patch result and work folders in that order; the first failure is
        /// reported as a statistics event and ends the probe with false.
        /// </summary>
        public bool CheckWritePermission()
        {
            Exception exception;
            const string CheckWriteFailedTag = "CheckWritePermissionFailed";
            if (!TestDirectoryPermission(UpdateFolderHelper.GetUpdatePath(), out exception))
            {
                // Whenever TestDirectoryPermission returns false, exception is set and wraps the
                // original IO error, so InnerException holds that error's message.
                App.uniReport.ReportStatisticsEvent("Update", CheckWriteFailedTag, exception.InnerException?.Message);
                return false;
            }
            if (!TestDirectoryPermission(UpdateFolderHelper.GetPcPatchResultPath(), out exception))
            {
                App.uniReport.ReportStatisticsEvent("Update", CheckWriteFailedTag, exception.InnerException?.Message);
                return false;
            }
            if (!TestDirectoryPermission(UpdateFolderHelper.GetWorkPath(), out exception))
            {
                App.uniReport.ReportStatisticsEvent("Update", CheckWriteFailedTag,exception.InnerException?.Message );
                return false;
            }
            return true;
        }

        /// <summary>
        /// For an existing folder it writes and deletes a one-byte temporary file; for a missing
        /// folder it creates the folder and removes it again. The result is true only if nothing
        /// threw.
        /// </summary>
        private bool TestDirectoryPermission(string dir, out Exception exception)
        {
            exception = null;
            if (Directory.Exists(dir))
            {
                // The tick count in the name makes a clash with a file already in the folder
                // unlikely.
                var fileTemp = Path.Combine(dir, string.Format("_test_{0}.dat", DateTime.Now.Ticks));
                try
                {
                    var fs = File.Create(fileTemp);
                    fs.WriteByte(0x1);
                    // The stream is disposed before the delete, because an open handle can make
                    // File.Delete fail.
                    fs.Dispose();
                    File.Delete(fileTemp);
                }
                catch (Exception e)
                {
                    exception = new Exception("权限测试-文件操作失败：" + fileTemp, e);
                }
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(dir);
                    // Deleting the new, still empty folder puts the file system back as it was, so
                    // the probe leaves nothing behind.
                    Directory.Delete(dir);
                }
                catch (Exception e)
                {
                    exception = new Exception("权限测试-文件夹操作失败：" + dir, e);
                }
            }

            return exception == null;
        }

        /// <summary>
        /// Skips the network query and feeds a config the caller already has into the same decision
        /// as a pulled config. The returned status is whatever was reached synchronously, and async
        /// callbacks may change it afterwards.
        /// </summary>
        public UpdateController.StatusType CheckWithPrePulledConfig(UpdateConfigData configData, bool isManual = false, bool isPopMessageBox = true, bool resetState = false)
        {
            InitInternalStates(isManual, isPopMessageBox, resetState);

            OnPulledConfig(configData);

            return status;
        }

        /// <summary>
        /// Minimum gap between two config pulls; PullConfig compares it against
        /// _lastPullConfigTime.
        /// </summary>
        private static readonly TimeSpan PullConfigTimeInterval = TimeSpan.FromMinutes(10);
        /// <summary>
        /// Backing field; assign through the status property so that the change is published.
        /// </summary>
        private StatusType _status = StatusType.Null;
        private bool _isManualCheck;
        private bool _isUserCancelUpdate;
        private bool _isUserCancelUpdateInMobile;
        private bool _isUserCancelInstall;
        /// <summary>
        /// Built from each applied config; every state after PullingConfig reads it, so those
        /// states need a config to have been applied first.
        /// </summary>
        private UpdateJob _updateJob;
        private UpdateDownloader _downloader;
        /// <summary>
        /// The default DateTime is far in the past, so the first pull always passes the throttle;
        /// resetState restores that value.
        /// </summary>
        private DateTime _lastPullConfigTime;
        private bool _isPullingConfig;
        /// <summary>
        /// Set when a download starts without a confirmation dialog, so the patch that follows it
        /// also runs without a progress box.
        /// </summary>
        private bool _isPatchNoUi;

        private StatusType status
        {
            get { return _status; }
            set
            {
                // Publishing only on a real change means that repeated assignments of the same
                // value do not flood subscribers.
                if (_status == value)
                    return;

                _status = value;

                App.Topics.Publish(new UpdateVersionTopic
                {
                    status = _status
                });
            }
        }

        /// <summary>
        /// In-progress states are kept, so a repeated Check resumes the current step. Example:
        /// after NoNewVersion, status goes to Null, DoStatus calls InitState, and the flow goes on
        /// to ToPullConfig and PullConfig, which is still subject to the throttle.
        /// </summary>
        public void Check(bool isManual = false, bool isPopMessageBox = true, bool resetState = false)
        {
            InitInternalStates(isManual, isPopMessageBox, resetState);

            var curStatus = status;
            if (curStatus == StatusType.NoConfig ||
                curStatus == StatusType.DownloadPatchErr
                || curStatus == StatusType.PatchFail
                || curStatus == StatusType.DownloadPkgErr || curStatus == StatusType.PkgUrlEmpty || curStatus == StatusType.NoNewVersion)
                status = StatusType.Null;

            DoStatus();

            // Published even when the status did not change, so a caller always hears the current
            // status after a check.
            App.Topics.Publish(new UpdateVersionTopic
            {
                status = status
            });
        }

        /// <summary>
        /// Acts on the current status. PullingConfig, Patching, NoConfig, NoNewVersion and
        /// PkgUrlEmpty have no case, so a check during a pull or a patch does nothing.
        /// </summary>
        private void DoStatus()
        {
            const string Tag = "#UpdateController#";
            string message = string.Format("{0} Check: curStatus={1}", Tag, status);
            TextLog.writeLine(TLogType.ltLog, message);

            StatusType curStatus = status;
            switch (curStatus)
            {
                case StatusType.Null:
                    InitState();
                    return;

                case StatusType.ToPullConfig:
                    PullConfig();
                    return;

                case StatusType.ToDownloadPatch:
                case StatusType.DownloadingPatch:
                    DownloadPatch();
                    return;

                case StatusType.ToPatch:
                    BackgroundPatch();
                    return;

                // Reached from OnDownloadFinished or OnPatchFinish, because Check resets these two
                // states before dispatching. It drops the failed patch data and falls back to the
                // full package, passing isPatchFail so that the dialog can reflect it.
                case StatusType.DownloadPatchErr:
                case StatusType.PatchFail:
                    UpdateFolderHelper.Clear();

                    status = StatusType.ToDownloadPkg;
                    DownloadPkg(true);
                    return;

                case StatusType.ToDownloadPkg:
                case StatusType.DownloadingPkg:
                    DownloadPkg(false);
                    return;

                case StatusType.DownloadPkgErr:
                    // Reached after a package checksum failure; the status stays here until the
                    // next Check resets it.
                    UpdateView.ShowPkgFileError();
                    return;

                case StatusType.ToInstall:
                    GoInstall();
                    return;

                case StatusType.ToOpenUrl:
                    UpdateWithOpenUrl();
                    return;
            }
        }

        private void InitInternalStates(bool isManual, bool isPopMessageBox, bool resetState)
        {
            // The manual flag and the popup flag are replaced on every call; the cancel flags and
            // the throttle are cleared only when resetState is true.
            _isManualCheck = isManual;
            if (resetState)
            {
                _isUserCancelUpdate = false;
                _isUserCancelUpdateInMobile = false;
                _isUserCancelInstall = false;
                _lastPullConfigTime = new DateTime();
            }
            UpdateView.IsPopMessageBox = isPopMessageBox;
        }

        // ===============
        #endregion

        #region 下载配置联网检查

        private void InitState()
        {
            // CheckGoInstall acts only once per controller because of _isCheckGoInstall, so a
            // leftover install marker is reported before the first pull.
            CheckGoInstall(AppVersion);
            UpdateFolderHelper.ClearTempLoaderFile();

            status = StatusType.ToPullConfig;
            DoStatus();
        }

        private void PullConfig()
        {
            // 时间内不允许重复查询更新
            if (status == StatusType.PullingConfig || DateTime.Now - _lastPullConfigTime < PullConfigTimeInterval)
                return;

            status = StatusType.PullingConfig;
            // The time is recorded before the query, so a query that fails still counts toward the
            // 10-minute gap.
            _lastPullConfigTime = DateTime.Now;

            UpdateConfig.query(data =>
            {
                // A null result means no usable config; the NoConfig dialog appears only for
                // manual checks.
                if (data == null)
                {
                    status = StatusType.NoConfig;
                    const string Tag = "#UpdateController#";
                    GameBase.TextLog.writeLine(GameBase.TLogType.ltLog, $"{Tag} PullConfig: Not valid config.");
                    if (_isManualCheck)
                    { 
                        UpdateView.ShowNoConfig();
                    }
                }
                else
                {
                    OnPulledConfig(data);
                }
            });
        }

        /// <summary>
        /// Decides in this order: no update, then the browser route, then an existing full package,
        /// then an existing patch, then a fresh patch download. Checking for existing files first
        /// lets an interrupted update resume without downloading again.
        /// </summary>
        private void OnPulledConfig(UpdateConfigData configData)
        {
            _updateJob = new UpdateJob(AppVersion, configData);

            if (!_updateJob.canUpdate)
            {
                status = StatusType.NoNewVersion;
                // With no newer version, leftover update files are cleared.
                UpdateFolderHelper.Clear();
            }
            else
            {
                // On Windows the in-app install needs the loader file, so without it the browser
                // route is used; g_TestUrlUpdate forces that route as well.
                if (_updateJob.useBrowser || ((FeatureConfig.IsWindows && !File.Exists(UpdateFolderHelper.GetLoaderFilePath())) || g_TestUrlUpdate))
                {
                    status = StatusType.ToOpenUrl;
                }
                else if (File.Exists(GetPkgFilePath()))
                {
                    const string Tag = "#UpdateController#";
                    string message = Tag + " PkgFile already exist. ToInstall. filePath=" + GetPkgFilePath();

                    TextLog.writeLine(TLogType.ltLog, message);
                    _usePatchFile = false;
                    status = StatusType.ToInstall;
                }
                else if (File.Exists(GetPatchFilePath()))
                {
                    const string Tag = "#UpdateController#";
                    string message = Tag + " PatchFile already exist. ToPatch. filePath=" + GetPatchFilePath();

                    TextLog.writeLine(TLogType.ltLog, message);
                    _usePatchFile = true;
                    status = StatusType.ToPatch;
                    // Calls BackgroundPatch directly and returns, skipping the DoStatus call that
                    // would reach the same method through ToPatch.
                    BackgroundPatch();
                    return;
                }
                else
                {
                    _usePatchFile = true;
                    status = StatusType.ToDownloadPatch;
                }
                DoStatus();
            }
        }

        private void UpdateWithOpenUrl()
        {
            // A non-forced update stays silent if the user declined before, or declined while on
            // mobile data and is still on it; a forced update always shows the dialog.
            if (!_updateJob.isForced)
            {
                if (_isUserCancelUpdate || (_isUserCancelUpdateInMobile && IsMobileNetwork))
                    return;
            }

            // With no package URL, a config error is reported and the status stays ToOpenUrl.
            if (string.IsNullOrEmpty(_updateJob.fullPkgUrl))
            {
                GAImportUpdate.ConfigError("PkgUrl is Null or Empty");
                return;
            }

            UpdateView.ShowToOpenUrl(_updateJob.NewVersionInfo, _updateJob.newVersion, _updateJob.isForced, yes =>
            {
                GAImportUpdate.OpenUrlConfirm(yes, IsMobileNetwork, _updateJob.isForced);
                if (yes)
                {
                    // On Windows two pages are opened and genericQuit runs before
                    // Application.Quit; on other platforms only the package URL is opened.
                    if (FeatureConfig.IsWindows)
                    {
                        Application.OpenURL(_updateJob.winSetupPkgUrl);
                        Application.OpenURL(_updateJob.pcBrowserDownloadUrl);
                        AppController.Instance.genericQuit();
                    }
                    else
                    {
                        Application.OpenURL(_updateJob.fullPkgUrl);
                    }

                    Application.Quit();
                }
                else
                {
                    OnCancelUpdate();
                }
            });
        }

        #endregion

        #region 补丁下载

        private string GetPatchFilePath()
        {
            // The name is keyed by both the current and the new version, so a patch for another
            // version pair is never reused.
            return UpdateFolderHelper.GetPatchFilePath(_updateJob.curVersion, _updateJob.newVersion);
        }

        private string GetPkgFilePath()
        {
            return UpdateFolderHelper.GetPkgFilePath(_updateJob.newVersion);
        }

        private void DownloadPatch()
        {
            // Without a patch URL the flow goes straight to the full package.
            if (string.IsNullOrEmpty(_updateJob.patchUrl))
            {
                status = StatusType.ToDownloadPkg;
                DoStatus();
                return;
            }

            string url = _updateJob.patchUrl;
            string checksum = _updateJob.patchChecksum;
            string path = GetPatchFilePath();

            ToDownloadFile(url, path, _updateJob.NewVersionInfo, checksum);
        }

        private void DownloadPkg(bool isPatchFail = false)
        {
            // PkgUrlEmpty is final until the next Check, and the network error dialog appears only
            // for manual checks.
            if (string.IsNullOrEmpty(_updateJob.fullPkgUrl))
            {
                status = StatusType.PkgUrlEmpty;
                if (_isManualCheck)
                { 
                    UpdateView.ShowNetworkError();
                }
                return;
            }
            // Marks the full-package route, so that a successful download leads to ToInstall
            // rather than ToPatch.
            _usePatchFile = false;
            string url = _updateJob.fullPkgUrl;
            string checksum = _updateJob.fullPkgChecksum;
            string path = GetPkgFilePath();

            ToDownloadFile(url, path, _updateJob.NewVersionInfo, checksum, isPatchFail);
        }

        /// <summary>
        /// First checks the decline flags (unless forced) and any existing downloader; if one
        /// exists it either handles its finished result or does nothing. Otherwise it queries the
        /// size and starts the download silently or after a confirmation.
        /// </summary>
        private void ToDownloadFile(string url, string path, string sInfo, string checksum, bool isPatchFail = false)
        {
            if (!_updateJob.isForced)
            {
                if (_isUserCancelUpdate || (_isUserCancelUpdateInMobile && IsMobileNetwork))
                    return;
            }

            if (_downloader != null)
            {
                if (_downloader.IsFinished())
                    OnDownloadFinished();

                return;
            }

            const string Tag = "#UpdateController#";
            string message = Tag + " ToDownloadFile: Url =" + url + ", savePath=" + path + ", checksum=" + checksum;
            TextLog.writeLine(TLogType.ltLog, message);

            UpdateDownloader.getFileSize(url, path, (totalSize, existSize) =>
            {
                message = string.Format("{0} getDownloadFileSize: totalSize={1}, existSize={2}, Url={3}", Tag, totalSize, existSize, url);
                TextLog.writeLine(TLogType.ltLog, message);

                if (totalSize == 0)
                {
                    // A total size of zero puts the status back to Null, so the next Check starts
                    // over from the config pull.
                    status = StatusType.Null;
                }
                else
                {
                    bool isContinue = existSize != 0;
                    long toDownloadSize = totalSize - existSize;

                    // 推送下载状态
                    App.Topics.Publish(new UpdateVersionTopic()
                        {
                            status = this.status,
                            downloadSize = toDownloadSize,
                        }
                    );

                    if (IsDownloadWithoutConfirm(toDownloadSize, isContinue))
                    {
                        DownloadFile(url, path, checksum, false);
                        _isPatchNoUi = true;
                    }
                    else
                    {
                        _isPatchNoUi = false;
                        // The dialog gets the remaining size, the network type, the resume flag,
                        // the forced and patch-failure flags, and whether the check was automatic.
                        UpdateView.ShowToDownload(sInfo, toDownloadSize, IsMobileNetwork, isContinue,
                            _updateJob.isForced, isPatchFail, !_isManualCheck, yes =>
                            {
                                GAImportUpdate.DownloadConfirm(yes, _usePatchFile, IsMobileNetwork,
                                    _updateJob.isForced);
                                if (yes)
                                    DownloadFile(url, path, checksum);
                                else
                                    OnCancelUpdate();
                            });
                    }
                }
            });
        }

        /// <summary>
        /// Declining a forced update quits the app. Otherwise a decline on mobile data blocks only
        /// while the device stays on mobile data, and a decline on another network blocks until the
        /// flags are reset.
        /// </summary>
        private void OnCancelUpdate()
        {
            if (_updateJob.isForced)
            {
                AppController.Instance.genericQuit();
            }
            else if (IsMobileNetwork)
            {
                _isUserCancelUpdateInMobile = true;
            }
            else
            {
                _isUserCancelUpdate = true;
            }
        }

        /// <summary>
        /// Success moves to ToPatch or ToInstall. A checksum failure clears the files and moves to
        /// an error state: the patch error falls back to the full package, and the package error
        /// shows a file error.
        /// </summary>
        private void OnDownloadFinished()
        {
            GAImportUpdate.DownloadResult(_downloader.GetResult(), _usePatchFile, IsMobileNetwork, _updateJob.isForced);

            if (_downloader.IsSuccess())
            {
                status = _usePatchFile ? StatusType.ToPatch : StatusType.ToInstall;
            }
            else if (_downloader.IsChecksumFail())
            {
                UpdateFolderHelper.Clear();
                status = _usePatchFile ? StatusType.DownloadPatchErr : StatusType.DownloadPkgErr;
            }
            else
            {
                // Any other failure keeps the Downloading status and drops the downloader, so a
                // later Check starts a fresh download that getFileSize can resume from the partial
                // file.
                UpdateView.ShowNetworkError();
                _downloader = null;
                return;
            }

            _downloader = null;
            DoStatus();
        }

        /// <summary>
        /// Forced updates always ask first, Windows never asks, and Android skips the dialog only
        /// on a local network when resuming or when under 10 MB. Example: 8 MB is silent, a new 12
        /// MB download asks, and a resumed 12 MB download is silent.
        /// </summary>
        private bool IsDownloadWithoutConfirm(long toDownloadSize, bool isContinue = false)
        {
            bool result = false;
            if (_updateJob.isForced)
            {
                return false;
            }
            if (FeatureConfig.IsWindows)
            {
                result = true;
            }
            else if (FeatureConfig.IsAndroid)
            {
                if (IsWiFi)
                {
                    if (isContinue)
                        result = true;
                    else if (toDownloadSize < AndroidWifiAutoDownloadMaxSizeMb * 1024 * 1024)
                        result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// Replaces _downloader and starts it. A To* status moves to its *ing status, so DoStatus
        /// keeps routing repeated checks to the same download.
        /// </summary>
        private void DownloadFile(string url, string path, string checksum, bool isShowView = true)
        { 
            _downloader = new UpdateDownloader();
            _downloader.start(url, path, checksum);
            UpdateFolderHelper.OnDownloadFile(_usePatchFile, _updateJob.curVersion, _updateJob.newVersion);

            if (isShowView)
            {
                UpdateView.ShowDownloading(_downloader, OnDownloadFinished, _updateJob.isForced);
            }

            if (status == StatusType.ToDownloadPatch)
                status = StatusType.DownloadingPatch;
            else if (status == StatusType.ToDownloadPkg)
                status = StatusType.DownloadingPkg;
        }

        private static bool IsMobileNetwork
        {
            // True only on a carrier data connection.
            get { return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork; }
        }
        private static bool IsWiFi
        {
            // Local-area reachability, which Unity reports for both Wi-Fi and wired connections.
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        #endregion

        #region 安装包合成

        /// <summary>
        /// Races the task against a delay and throws TimeoutException if the delay wins. The task
        /// keeps running, and a task that fails before the deadline is returned here without its
        /// exception being rethrown.
        /// </summary>
        private static async Task TimeOutTask(Task task, int seconds)
        {
            if (await Task.WhenAny(task, Task.Delay(seconds * 1000)) != task)
                throw new TimeoutException();
        }

        /// <summary>
        /// Chooses between the patch route and the full-package route; it decides ToPatch versus
        /// ToInstall after a download, and the loader argument used at install time.
        /// </summary>
        private bool _usePatchFile = true;

        private void BackgroundPatch()
        {
            // The Patching status guards against a second patch run starting while one is in
            // progress.
            if (status == StatusType.Patching)
                return;

            status = StatusType.Patching;
            TextLog.writeLine(TLogType.ltLog, "#UpdateController# toPatch:" + _updateJob.patchUrl + ", save:" + GetPatchFilePath());
            
            ProgressBox show = null;
            // No progress box is shown when the download itself ran without a dialog.
            if (!_isPatchNoUi)
                show = UpdateView.ShowPatching(_updateJob.isForced);

            if (FeatureConfig.IsAndroid)
                PatchBackgroundAndroid(show);
            else if (FeatureConfig.IsWindows)
                PatchBackgroundPc(show);
        }

        private void PatchBackgroundAndroid(ProgressBox ui)
        {
            var patchFilePath = GetPatchFilePath();
            // When hot update is enabled, no output package path is passed; otherwise the
            // full-package path is passed.
            var pkgFilePath = _updateJob.isHotUpdateEnable ? null : GetPkgFilePath();
            // Uses several threads when a progress box is visible and a single thread when
            // patching silently.
            var threadNum = ui != null ? PatchAPI.GetReasonableThreadNum() : 1;
            var androidJavaClass = new AndroidJavaClass("com.github.sisong.HotUnity");
            Func<VApkPathcResult> call = () =>
            {
                return PatchAPI.Patch(androidJavaClass, patchFilePath, threadNum, pkgFilePath);
            };
            VApkPathcResult res = VApkPathcResult.vApkResultPatchLoadError;
            // Runs on a pool thread that is attached to the JVM for the Java calls, then posts the
            // result back to the main thread, where the Java class handle is disposed and the
            // state machine continues.
            ThreadPool.QueueUserWorkItem(st =>
            {
                AndroidJNI.AttachCurrentThread();
                res = call();
                AndroidJNI.DetachCurrentThread();

                UniRx.MainThreadDispatcher.Post(o =>
                {
                    androidJavaClass.Dispose();
                    OnPatchFinish((int)res, ui);
                }, null);
            });
        }

        private async void PatchBackgroundPc(ProgressBox ui)
        {
            int waitingSeconds = 300;
            // The patch size is truncated to whole megabytes, floored at 2, and allowed two
            // minutes per megabyte. Example: 7.6 MB gives 7 × 2 × 60 = 840 s, and 0.5 MB gives 2 ×
            // 2 × 60 = 240 s; the initial 300 is always overwritten.
            long patchSizeMb = (long)((new FileInfo(GetPatchFilePath())).Length / 1024.0 / 1024.0);
            waitingSeconds = (int)Math.Max(2, patchSizeMb) * 2 * 60;
            try
            {
                Task<int> patchTask = _pc_patchThread();
                await TimeOutTask(patchTask, waitingSeconds);
                
                // The helper process exit code is the result, and 0 means success. If the process
                // never started, _myProcess is null here, and the resulting exception ends in the
                // -1 branch.
                OnPatchFinish(_myProcess.ExitCode, ui);

                var usingSeconds = patchTask.Result;
                App.uniReport.ReportStatisticsEvent("Patch", "Finish", $"Using:{usingSeconds}");
                GAImportUpdate.PatchTime(usingSeconds);
            }
            catch (TimeoutException)
            {
                // Any nonzero code makes OnPatchFinish move to PatchFail and fall back to the full
                // package.
                OnPatchFinish(-10086, ui);
                App.uniReport.ReportStatisticsEvent("Patch", "Timeout", $"Waiting:{waitingSeconds}");
            }
            catch (Exception e)
            {
                OnPatchFinish(-1, ui);
                const string Tag = "#UpdateController#";
                DebugWrapper.LogExceptionWithExtraMessage(e, Tag + " try call patch error: " + e.Message + ".");
            }

            // The helper process handle is released whatever the outcome.
            if (_myProcess != null)
            {
                _myProcess.Dispose();
                _myProcess = null;
            }
        }

        /// <summary>
        /// Starts the helper with -patch1 in the work folder and polls once per second, so the
        /// returned count is the run time in whole seconds.
        /// </summary>
        private async Task<int> _pc_patchThread()
        {
            _myProcess = ProcessHandle.Start(UpdateFolderHelper.GetPcPatchFilePath(), "-patch1", UpdateFolderHelper.GetWorkPath(), true, false);
            if (_myProcess == null)
            {
                throw new Exception("#UpdateController# failed to start patch process.");
            }

            int usingSeconds = 0;
            while (!_myProcess.HasExited)
            {
                await Task.Delay(1000);
                usingSeconds++;
            }

            return usingSeconds;
        }

        private ProcessHandle _myProcess = null;

        /// <summary>
        /// Closes the progress box, then moves to ToInstall on result 0 and to PatchFail otherwise;
        /// DoStatus then installs, or clears the files and switches to the full package.
        /// </summary>
        private void OnPatchFinish(int result, ProgressBox show)
        {
            if (show != null)
                show.Close();

            const string Tag = "#UpdateController#";
            string message = string.Format("{0} patchResult:{1}, url={2}, file:{3}" , Tag, result, _updateJob.patchUrl, GetPatchFilePath());
            TextLog.writeLine(TLogType.ltLog, message);

            GAImportUpdate.PatchResult(result.ToString(), _updateJob.isForced, _updateJob.isHotUpdateEnable);
            status = result == 0 ? StatusType.ToInstall : StatusType.PatchFail;
            DoStatus();
        }
        #endregion

        private void GoInstall()
        {
            // A forced update installs at once without asking.
            if (_updateJob.isForced)
            {
                GAImportUpdate.InstallConfirm(true, _usePatchFile, _updateJob.isForced, _updateJob.isHotUpdateEnable);
                InstallPkgFile();
                return;
            }

            // After a declined install, later checks stop here until resetState clears the flag.
            if (_isUserCancelInstall)
                return;

            UpdateView.ShowToInstall(yes =>
            {
                GAImportUpdate.InstallConfirm(yes, _usePatchFile, _updateJob.isForced, _updateJob.isHotUpdateEnable);
                if (!yes)
                {
                    _isUserCancelInstall = true;
                    return;
                }

                InstallPkgFile();

            }, _updateJob.NewVersionInfo, _updateJob.newVersion);
        }

        /// <summary>
        /// Makes sure the install marker is examined only once per controller.
        /// </summary>
        private bool _isCheckGoInstall = false;

        /// <summary>
        /// The patch route refreshes the loader first. The loader is then started with -patch2 or
        /// -sfx plus the login name and password, and the app quits only if the start succeeded; on
        /// failure it logs and keeps running.
        /// </summary>
        private void OnInstallPc()
        {
            if (_usePatchFile)
                UpdateFolderHelper.UpdatePcLoader();

            string usePatchFile = _usePatchFile ? "-patch2" : "-sfx";

            try
            {
                var info = AppController.Instance.getUserLoginInfo();
                var startParam = new StartupParameter() { username = info.userName, password = info.PasswordRaw };
                var paramStr = StartupParameter.BuildString(startParam);

                // The using block disposes the process handle right after the start; the loader
                // runs on its own.
                using (_myProcess = ProcessHandle.Start(UpdateFolderHelper.GetTempLoaderFile(), usePatchFile + " " + paramStr, UpdateFolderHelper.GetWorkPath(), false, false))
                {
                    if (_myProcess == null)
                        throw new Exception("ProcessHandle.Start returned null");
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "#UpdateController# try start Loader error:" + e.Message);
                return;
            }
             
            Application.Quit();
        }

        private string GetGoInstallFilePath(string curVersion)
        {
            // One marker file per current version, kept in the update folder.
            return UpdateFolderHelper.GetFullPath(string.Format("go_install_{0}.tmp", curVersion));
        }

        private void SetGoInstall(string curVersion, string toVersion, bool usePatch, bool isForce, bool isHot)
        {
            string path = GetGoInstallFilePath(curVersion);
            // Appends one pipe-separated line such as cur|new|True|False|False; bool.ToString
            // writes True/False, which Convert.ToBoolean reads back.
            string content = string.Format("{0}|{1}|{2}|{3}|{4}", curVersion, toVersion, usePatch, isForce, isHot);
            File.AppendAllText(path, content);
        }

        /// <summary>
        /// The marker is named by the current AppVersion, so it is found only when a check runs
        /// again under the version that wrote it; that case is reported through InstallResult with
        /// false.
        /// </summary>
        private void CheckGoInstall(string curVersion)
        { 
            if (_isCheckGoInstall)
                return;
            _isCheckGoInstall = true;

            string path = GetGoInstallFilePath(curVersion);
            if (!File.Exists(path))
                return;

            try
            { 
                string[] lines = File.ReadAllLines(path);
                // Appending can leave several records in the file, so only the last line is read.
                string[] strs = lines[lines.Length-1].Split('|');
                // 0 curVersion , 1 newVersion, 2 patch?, 3 force?, 4, hot?
                bool usePatch = Convert.ToBoolean(strs[2]);
                bool isForce = Convert.ToBoolean(strs[3]);
                bool isHot = Convert.ToBoolean(strs[4]);

                GAImportUpdate.InstallResult(false, usePatch, isForce, isHot);
            }
            catch (FormatException)
            { 
                string content = File.ReadAllText(path);
                GAImportUpdate.ParseInstallResultError(content);
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(e);
            }
            finally
            {
                // The marker is deleted in every case, so each marker is reported at most once.
                File.Delete(path);
            }
        }

        private void InstallPkgFile()
        {
            // The marker is written before handing off to the installer, so it is already on disk
            // when the app quits or restarts.
            SetGoInstall(_updateJob.curVersion, _updateJob.newVersion, _usePatchFile, _updateJob.isForced, _updateJob.isHotUpdateEnable);

            if (FeatureConfig.IsWindows)
            {
                OnInstallPc();
                return;
            }

            if (FeatureConfig.IsAndroid)
            {
                // A hot-update patch only needs a restart; any other case installs the APK at the
                // full-package path.
                if (_updateJob.isHotUpdateEnable && _usePatchFile)
                {
                    AndroidAPI.RestartApp();
                }
                else
                {
                    AndroidAPI.InstallApk(GetPkgFilePath());
                }
            }
        }
    }

    /// <summary>
    /// 更新器 cs端实现
    /// </summary>
    class UpdateDownloader
    {
        /// <summary>
        /// The result is empty while running and becomes "Success", "ChecksumFail", or a download
        /// status name on failure.
        /// </summary>
        private const string strSuccess = "Success";

        /// <summary>
        /// Downloader job id; non-null only while a job is active.
        /// </summary>
        private long? downloadJob;
        /// <summary>
        /// Created from the checksum in start and cleared when the job ends.
        /// </summary>
        private MD5Verifier verifier;
        private string result;
        private string filePath;

        public string GetResult()
        {
            return result;
        }

        public bool IsFinished()
        {
            // start sets the result to empty, so a restarted downloader reports unfinished until
            // OnFinish runs.
            return !string.IsNullOrEmpty(result);
        }

        public bool IsSuccess()
        {
            return result == strSuccess;
        }

        public bool IsChecksumFail()
        {
            return result == "ChecksumFail";
        }

        public bool IsDownloading()
        {
            return downloadJob != null;
        }

        public bool IsVerifying()
        {
            // Verifying is the gap after the job id is cleared and before the result is set, and
            // OnFinish closes that gap synchronously.
            return verifier != null && !IsFinished() && !IsDownloading();
        }

        public string GetFilePath()
        {
            return filePath;
        }

        /// <summary>
        /// Invoked after the result is set, on success and on failure alike.
        /// </summary>
        public Action onFinish;

        /// <summary>
        /// Looks for a partial temporary file whose path is derived from the target path and total
        /// size, and reports its length. The callback always runs through finally, with existSize 0
        /// if the lookup throws.
        /// </summary>
        public static void getFileSize(string url, string path, Action<long, long> OnGetDownloadSize)
        {
            Downloader.GetFileSize(url, (size) =>
            {
                long existSize = 0;
                try
                {
                    var tempPath = Downloader.Instance.TempPath(path, size);
                    if (File.Exists(tempPath))
                    {
                        FileInfo finfo = new FileInfo(tempPath);
                        existSize = finfo.Length;
                    }
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, "[UpdateDownloader]GetFileSize");
                }
                finally
                {
                    OnGetDownloadSize(size, existSize);
                }
            });
        }

        public bool start(string url, string path, string checksum)
        {
            if (IsDownloading())
            {
                // Refuses to start while the current job is pending or downloading, or while a
                // result is being verified, and returns false.
                DownloadStatusType status = Downloader.Instance.GetDownloadStatus(downloadJob.Value).status;
                if (status == DownloadStatusType.Downloading || status == DownloadStatusType.Pending)
                    return false;
            }

            if (IsVerifying())
                return false;

            result = string.Empty;
            filePath = path;
            verifier = MD5Verifier.Create(checksum);

            downloadJob = Downloader.Instance.DownloadFile(url, path, OnFinish, OnProcess);

            return true;
        }

        private void OnFinish(bool isSuccess)
        {
            if (!isSuccess)
            {
                // The status name is neither "Success" nor "ChecksumFail", so the controller
                // treats the failure as a network error.
                result = Downloader.Instance.GetDownloadStatus(downloadJob.Value).status.ToString();

                downloadJob = null;
                verifier = null;

                if (onFinish != null)
                    onFinish();

                return;
            }

            downloadJob = null;
            if (verifier != null)
            {
                // Finishes the hash with an empty final block, since every data block was already
                // fed in by OnProcess.
                verifier.CalculateFinal(null, 0, 0);
                if (!verifier.IsEqual)
                {
                    result = "ChecksumFail";
                }
                else
                {
                    result = strSuccess;
                }
            }
            else
            {
                // Without a verifier, the download counts as successful with no checksum
                // comparison.
                result = strSuccess;
            }

            verifier = null;
            if (onFinish != null)
                onFinish();
        }

        private void OnProcess(byte[] data, int len)
        {
            // Blocks are hashed as they arrive, so verification needs no second read of the file.
            if (verifier != null)
                verifier.CalculateBlock(data, 0, len);
        }

        /// <summary>
        /// Reads downloadJob.Value, so it throws InvalidOperationException unless a job is active.
        /// </summary>
        public DownloadStatus GetDownLoadStatus()
        {
            return Downloader.Instance.GetDownloadStatus(downloadJob.Value);
        }
    }
}
