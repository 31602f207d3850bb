/*
 * Static presenter for update prompts and progress boxes. The IsPopMessageBox flag, true by
 * default, decides whether a dialog is shown now or the caller's callback is parked. When the flag
 * is off, non-forced prompts store their callback in OnSelect, or on the downloader, and nothing
 * is shown. Dialogs appear only while the home scene is loaded; otherwise they are dropped without
 * calling back. Forced prompts bypass the flag and use the Yes-only button set.
 */
using Components.Audio;
using Components.Network;
using Components.UI;
using System;
using Components.Update;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace Components.Update
{
    class UpdateView
    {
        /// <summary>
        /// Holds at most one parked callback. Each deferred prompt overwrites the previous one, and
        /// Confirm or Cancel invoke it without clearing it.
        /// </summary>
        private static Action<bool> OnSelect;

        public static void Confirm()
        {
            OnSelect?.Invoke(true);
        }

        public static void Cancel()
        {
            OnSelect?.Invoke(false);
        }

        /// <summary>
        /// 浏览器方式的更新提示
        /// </summary>
        public static void ShowToOpenUrl(string updateTips, string newVersion, bool isMust, Action<bool> onSelect)
        {
            // For a forced update, choosing yes re-shows the dialog after the callback runs, so
            // the box keeps coming back. A non-forced prompt closes after one answer.
            void Display()
            {
                var str = "已发现新版本（" + newVersion + "）：\n\n" + updateTips;
                ConfirmationBox.ShowMessage(str, (yes, obj) =>
                {
                    onSelect.Invoke(yes);
                    if (isMust && yes)
                    {
                        Display();
                    }
                }, isMust ? ConfirmationBoxButtons.Yes : ConfirmationBoxButtons.YesClose,
                    "去更新", isMust ? "退出游戏" : "稍等",
                    null, false, ButtonLayoutType.OKButtonOnRight);
            }
            // Forced prompts ignore IsPopMessageBox. Non-forced prompts are parked in OnSelect
            // when popping is disabled.
            if (!isMust && !IsPopMessageBox)
            {
                OnSelect = onSelect;
            }
            else
            {
                // Outside the home scene nothing is shown and onSelect is not called.
                if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                    return;

                Display();
            }
        }

        public static bool IsPopMessageBox = true;

        public static void ShowToInstall(Action<bool> onSelect, string updateTips, string newVersion)
        {
            // Install prompts have no forced mode, so IsPopMessageBox alone decides between
            // parking the callback and showing the dialog.
            if (!IsPopMessageBox)
            {
                OnSelect = onSelect;
            }
            else
            {
                if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                    return;

                var str = "已为您准备好新版本（" + newVersion + "），是否立即安装？\n\n" + updateTips;
                ConfirmationBox.ShowMessage(str, (yes, obj) =>
                {
                    onSelect.Invoke(yes);
                }, ConfirmationBoxButtons.YesClose, "好的", "稍等",
                    buttonLayoutType: ButtonLayoutType.OKButtonOnRight);
            }
        }

        public static void ShowToDownload(string sInfo, long toDownloadSize, bool inMobile, bool isContinue, bool isMust, bool isPatchFail, bool onlyShowOnHome, Action<bool> onSelect)
        {
            if (!isMust && !IsPopMessageBox)
            {
                OnSelect = onSelect;
            }
            else
            {
                // Here the home-scene restriction is optional and controlled by onlyShowOnHome.
                if (onlyShowOnHome)
                {
                    if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                        return;
                }
                string sOpBtn = isContinue ? "继续" : string.Empty;
                string sSize = Downloader.FriendlySize(toDownloadSize);
                // On a mobile network, the size and the network hint are highlighted in yellow
                // rich text. isContinue inserts a "continue" wording into the question.
                sSize = inMobile ? $"<color=yellow>{sSize}</color>" : sSize;
                string hint = inMobile ? "正处于<color=yellow>移动网络</color>" : "已处于WiFi环境";
                if (isPatchFail)
                {
                    // A failed patch replaces the given info with a fixed message saying the full
                    // package will be downloaded instead.
                    sInfo = "补丁包异常，准备下载完整安装包。";
                }
                string message = $"{sInfo}\n\n{hint},是否{sOpBtn}下载更新包({sSize})?";
                ConfirmationBox.ShowMessage(message, (yes, obj) =>
                {
                    onSelect.Invoke(yes);
                }, isMust ? ConfirmationBoxButtons.Yes : ConfirmationBoxButtons.YesClose,
                    "下载", isMust ? "退出游戏" : "稍等",
                    buttonLayoutType: ButtonLayoutType.OKButtonOnRight);
            }
        }

        public static void ShowDownloading(UpdateDownloader downloader, Action onFinish, bool isMust)
        {
            // 不是强制更新，且不允许弹出更新界面
            if (!isMust && !IsPopMessageBox)
            {
                // 把升级界面的回调存起来
                downloader.onFinish = onFinish;
                return;
            }
            else
            {
                if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                    return;

                if (downloader == null)
                {
                    return;
                }

                // Makes sure a failed status is logged only once per progress box, even though the
                // refresh callback runs every 0.1 seconds.
                bool reported = false;

                var progressBox = ProgressBox.Show(isMust ? "正在下载更新包:" : "下载慢？可以用后台下载，边下边玩哦", "",
                    txtNo: !isMust ? "后台下载" : null);
                progressBox.StartRefresh((box) =>
                {
                    // The finished branch closes the box, calls onFinish and returns false; every
                    // other path returns true.
                    if (downloader.IsFinished())
                    {
                        box.Close();
                        onFinish?.Invoke();

                        return false;
                    }
                    else if (downloader.IsVerifying())
                    {
                        //进入校验阶段的特殊界面
                        ShowVerifying(box);
                    }
                    else
                    {
                        var status = downloader.GetDownLoadStatus();
                        box.progressBar.SetRepeatly(false);
                        // Progress is bytes done over total bytes, so 5 MB of 20 MB gives 0.25.
                        box.progressBar.ProgressFloat = (float)status.sizeNow / status.sizeAll;
                        box.txtInfo.text = string.Format("{0} / {1}", Downloader.FriendlySize(status.sizeNow), Downloader.FriendlySize(status.sizeAll));

                        var type = status.status;
                        //失败或者出现异常，自动切换到后台下载界面
                        if (type == DownloadStatusType.Null || type == DownloadStatusType.Fail)
                        {
                            // A Null or Fail status shows a background-download button that only
                            // closes the box, even for forced updates, which lets the box be
                            // dismissed.
                            box.BtnNo.gameObject.SetActive(true);
                            box.BtnNo.text = "后台下载";
                            box.BtnNo.onClick.RemoveAllListeners();
                            box.BtnNo.onClick.AddListener(box.Close);

                            if (!reported && status.status == DownloadStatusType.Fail)
                            {
                                reported = true;
                                DebugWrapper.LogExceptionWithExtraMessage(new Exception($"{status.status}+{status.sizeAll}"), "[UpdateDownloader]StatusError");
                            }
                        }
                        else
                        {
                            // During normal progress the background button is shown only for
                            // non-forced updates.
                            box.BtnNo.gameObject.SetActive(!isMust);
                        }
                    }

                    return true;
                }, interval: 0.1f);
            }
        }

        /// <summary>
        /// 显示文件校验当中的界面
        /// </summary>
        private static void ShowVerifying(ProgressBox showingBox)
        {
            if (showingBox == null)
            {
                return;
            }

            // Relabels the current box in place instead of opening a new one, and switches the bar
            // to its repeating mode while verification runs.
            showingBox.txtTitle.text = "下载已完成，马上就好";
            showingBox.txtInfo.text = "正在校验，请稍后";
            showingBox.BtnNo.text = "后台校验";
            showingBox.progressBar.SetRepeatly(true);
        }

        public static ProgressBox ShowPatching(bool isMust)
        {
            // 不是强制更新，且不允许弹出更新界面
            if (!isMust && !IsPopMessageBox)
            {
                // Returns null when no box is shown, either because popping is off for a
                // non-forced update or because the home scene is not loaded, so callers must check
                // for null.
                return null;
            }
            else
            {
                if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                    return null;

                var progressBox = ProgressBox.Show("下载已完成，马上就好", "正在准备安装包，请稍后",
                    txtNo: !isMust ? "后台准备" : null);
                progressBox.progressBar.SetRepeatly(true);

                return progressBox;
            }
        }

        public static void ShowPkgFileError()
        {
            // Error messages have no forced mode: they are dropped whenever popping is disabled or
            // the home scene is not loaded.
            if (!IsPopMessageBox)
                return;

            if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                return;

            MessageBox.ShowMessage("安装包异常，请稍后再试。");
        }

        public static void ShowNetworkError()
        {
            if (!IsPopMessageBox)
                return;

            if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                return;

            MessageBox.ShowMessage("下载异常，请稍后再试。");
        }

        public static void ShowNoConfig()
        {
            if (!IsPopMessageBox)
                return;

            if (SceneLoader.Instance.NowSceneName != SceneType.Home)
                return;

            MessageBox.ShowMessage("无可用更新。");
        }
    }
}
