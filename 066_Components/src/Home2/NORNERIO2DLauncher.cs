/*
 * Starts a separate desktop client found in the parent of this executable's folder, or guides the
 * player to install it. GotoNORNERIO2D derives that root from the first command-line argument and
 * tries LaunchNORNERIO2D. If neither the loader nor the entry executable exists, GuideToInstall
 * runs an installer already on disk, shows the progress of a download already running, or asks
 * before starting a new download. Once an installer exits or a download succeeds, the flow loops
 * back to launching or to GuideToInstall. The static downloadJob is shared by all calls, so a
 * repeated request attaches to the same download.
 */
using System;
using Common;
using Components;
using Components.ExceptionUtils;
using Components.Network;
using Components.ProcessComm;
using Nornerio.ClojureTool;

namespace Home2
{
    public static class NORNERIO2DLauncher
    {
        const string NORNERIOLoader = "H_Loader.exe";
        const string NORNERIOLoaderUpdater = "H_Loader.exe.upd";
        const string NORNERIOEntry = "NORNERIO.exe";
        
        const string NORNERIOInstallerUrl = "https://download.example/download/NORNERIOUpdate.exe";
        const string NORNERIOInstaller = "NORNERIOUpdate.exe";

        /// <summary>
        /// Id of the installer download. It is null when no download is running, set when one
        /// starts, and cleared by the download's completion callback.
        /// </summary>
        static long? downloadJob = null;

        public static void GotoNORNERIO2D()
        {
            var root = GetRootPath(Environment.GetCommandLineArgs().SafeGetWithDefault(0, string.Empty));

            if (!LaunchNORNERIO2D(root))
            {
                GuideToInstall(root);
            }
        }

        /// <summary>
        /// Returns the parent of the directory that holds the given file:
        /// C:\Games\Client\Bin\game.exe gives C:\Games\Client. The directory must contain a
        /// separator, because LastIndexOf would otherwise return -1 and Substring(0, -1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static string GetRootPath(string selfAppPathFile)
        {
            var selfAppPath = System.IO.Path.GetDirectoryName(selfAppPathFile);
            var sep = selfAppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            return selfAppPath.Substring(0, sep);
        }

        /// <summary>
        /// Renames a pending loader update to the loader's name only when the loader itself is
        /// absent, so an existing loader is never overwritten.
        /// </summary>
        static void UpdateLoader(string root)
        {
            var loaderUpdate = System.IO.Path.Combine(root, NORNERIOLoaderUpdater);
            var loader = System.IO.Path.Combine(root, NORNERIOLoader);
            if (!System.IO.File.Exists(loader) && System.IO.File.Exists(loaderUpdate))
            {
                System.IO.File.Move(loaderUpdate, loader);
            }
        }

        /// <summary>
        /// Prefers the loader over the entry executable. It returns true as soon as either file
        /// exists, even if starting it fails, so GuideToInstall runs only when both are missing.
        /// </summary>
        static bool LaunchNORNERIO2D(string root)
        {
            // The rename runs first so that a pending update can become the loader checked for
            // just below.
            ExceptionHelper.SafeInvoke(() => { UpdateLoader(root);});
            var app = System.IO.Path.Combine(root, NORNERIOLoader);
            if (System.IO.File.Exists(app))
            {
                LaunchWithUserInfo(app);
                GA.Report(GADesigns.Launch2DBy, "Loader");
                return true;
            }
            
            app = System.IO.Path.Combine(root, NORNERIOEntry);
            if (System.IO.File.Exists(app))
            {
                LaunchWithUserInfo(app);
                GA.Report(GADesigns.Launch2DBy, "NORNERIO");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes the current login's user name and password as startup parameters. A non-null
        /// process handle means the launch started, and this app then quits; a null handle reports
        /// failure and shows an error box instead.
        /// </summary>
        static void LaunchWithUserInfo(string app)
        {
            var token = AppController.Instance.getUserLoginInfo();
            var startupInfo = new StartupParameter {username = token.userName, password = token.PasswordRaw};
            var param = StartupParameter.BuildString(startupInfo);
            var ph = LaunchHelper.LaunchApplication(app, param);
            if (ph != null)
            {
                GA.Report(GADesigns.GotoNORNERIO2D, true.ToString());
                AppController.Instance.genericQuit();
            }
            else
            {
                GA.Report(GADesigns.GotoNORNERIO2D, false.ToString());
                MessageBox.ShowMessage("黄金岛经典版异常，打开失败");
            }
        }

        static void GuideToInstall(string root)
        {
            var installer = System.IO.Path.Combine(root, NORNERIOInstaller);
            // An installer already on disk takes priority. It is started and a waiting overlay is
            // shown. When its process exits, the launch is retried once, and a failure is reported
            // and a message shown if nothing launchable appears.
            if (System.IO.File.Exists(installer))
            {
                var ph = LaunchHelper.LaunchApplication(installer, "");
                if (ph == null)
                {
                    MessageBox.ShowMessage("黄金岛经典版异常，安装程序启动失败");
                    return;
                }
                Waiting.CreateInstance("正在安装黄金岛经典版……");
                GA.Report(GADesigns.InstallNORNERIO2D, "ready");
                LaunchHelper.ListenExited(ph, () =>
                {
                    GA.Report(GADesigns.InstallNORNERIO2D, "installed");

                    Waiting.ClearInstance();
                    if (!LaunchNORNERIO2D(root))
                    {
                        GA.Report(GADesigns.InstallNORNERIO2D, "fail");
                        MessageBox.ShowMessage("黄金岛经典版异常，安装失败");
                        return;
                    }
                    GA.Report(GADesigns.InstallNORNERIO2D, "done");
                });

                return;
            }

            //Downloading
            if (downloadJob.HasValue)
            {
                // A download already in progress is not restarted. The progress box is shown
                // again, and on success GuideToInstall runs again, this time finding the installer
                // file.
                ShowDownloadProgress(downloadJob.Value, () =>
                {
                    GuideToInstall(root);
                });
                return;
            }
            
            // Declining only reports the answer. Accepting starts downloading the installer into
            // the root folder and shows its progress, after which GuideToInstall runs again.
            ConfirmationBox.ShowMessage("是否下载黄金岛经典版？", (bool yes, object obj) =>
            {
                GA.Report(GADesigns.DownloadNORNERIO2D, yes.ToString());
                if (!yes)
                {
                    return;
                }
                downloadJob = Downloader.Instance.DownloadFile(NORNERIOInstallerUrl, installer, ok =>
                {
                    downloadJob = null;
                });
                ShowDownloadProgress(downloadJob.Value, () =>
                {
                    GuideToInstall(root);
                });
                
            }, ConfirmationBoxButtons.YesNo, "下载", "算了", null, true, ButtonLayoutType.OKButtonOnRight);
        }

        /// <summary>
        /// Polls the download status through the box's refresh callback at 0.5 intervals. A
        /// finished download closes the box and returns false; onFinish is called only on success,
        /// and any other status shows an error box.
        /// </summary>
        static void ShowDownloadProgress(long downloadJob, Action onFinish)
        {
            Components.UI.ProgressBox
                .Show("下载慢？可以用后台下载，边下边玩哦", "", null, "后台下载")
                .StartRefresh(box =>
            {
                var status = Downloader.Instance.GetDownloadStatus(downloadJob);
                if (status.isFinished)
                {
                    if (status.status == DownloadStatusType.Success)
                    {
                        onFinish();
                    }
                    else
                    {
                        MessageBox.ShowMessage("黄金岛经典版下载异常，请稍后再试");
                    }
                    box.Close();
                    return false;
                }
                // Fraction done: 25 MB of 100 MB gives 0.25. With float division, a zero total
                // gives NaN or infinity rather than throwing.
                var pcnt = (float)status.sizeNow / (float)status.sizeAll;
                box.progressBar.ProgressFloat = pcnt;
                var msg = $"{Downloader.FriendlySize(status.sizeNow)} / {Downloader.FriendlySize(status.sizeAll)}";
                box.txtInfo.text = msg;
                
                return true;
            }, 0.5f);
        }
    }
}
