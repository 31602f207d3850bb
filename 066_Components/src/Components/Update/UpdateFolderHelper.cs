/*
 * Decides where update downloads, PC patch results and the PC loader executable live on disk, and
 * manages those files across an update. On Windows the work folder is the one containing the
 * game's data folder; elsewhere it is the persistent data path. Downloads go into an update
 * subfolder that is created on demand. Windows download names do not change between versions, so
 * empty flag files record which patch or package finished downloading. OnDownloadFile must be
 * called after a download completes, or the file is deleted on the next path lookup.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using Components;
using Components.UI;
using Components.Update;
using GameBase;

namespace Components.Update
{
    using Path = System.IO.Path;
    public static class UpdateFolderHelper
    {
        private const string pcPatchFileName = "update.pat";
        private const string pcPatcResultName = "patch";
        private const string pcLoaderExeFileName = "3DHJD_Loader.exe";

        private const string pcSfxFileName = "3DHJDUpdate.exe";

        private const string TAG = "#UpdateFolder#";

        private const string dirName = "update";

        public static string GetWorkPath()
        {
            if (FeatureConfig.IsWindows)
            {
                // dataPath points at the game's data folder, so its parent is the folder that
                // holds the executable and the loader.
                return Path.GetDirectoryName(UnityEngine.Application.dataPath);
            }

            return UnityEngine.Application.persistentDataPath;
        }

        public static string GetUpdatePath()
        {
            return Path.Combine(GetWorkPath(), dirName);
        }

        public static void Clear()
        {
            // Removes both the download folder and the PC patch result folder. Failures are
            // logged, not thrown.
            DeleteDir(GetUpdatePath());
            DeleteDir(GetPcPatchResultPath());
        }

        private static void DeleteDir(string path)
        {
            // Missing folders are skipped. A recursive delete that fails is logged and the folder
            // is left in place.
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                }
                catch (Exception ex)
                {
                    DebugWrapper.LogException(ex);
                }
            }
        }

        public static string GetFullPath(string fileName)
        {
            string dir = GetUpdatePath();
            // Every path lookup creates the update folder if needed, so callers can write to the
            // returned path directly.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return Path.Combine(dir, fileName);
        }

        public static string GetPatchFilePath(string curVersion, string newVersion)
        {
            if (FeatureConfig.IsAndroid)
            {
                // Android patch names embed both the current and the new version, so patches for
                // different upgrades never share a file name.
                return GetFullPath($"NORNERIO_{curVersion}_{newVersion}.pat");
            }
            else if (FeatureConfig.IsWindows)
            {
                string filePath = GetFullPath(pcPatchFileName);
                // The Windows patch always uses one fixed name. A file already there without the
                // pat flag for this exact version pair is treated as stale and deleted before the
                // path is returned.
                if (!File.Exists(DownloadedFlagFilePath(true, curVersion, newVersion)) &&
                    File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                return filePath;
            }

            // Platforms other than Android and Windows get an empty string.
            return string.Empty;
        }

        public static string GetPkgFilePath(string newVersion)
        {
            if (FeatureConfig.IsAndroid)
            {
                return GetFullPath($"NORNERIO_{newVersion}.apk");
            }
            else if (FeatureConfig.IsWindows)
            {
                string filePath = GetFullPath(pcSfxFileName);
                // Same rule as for the patch, but keyed only on the new version, because the pkg
                // flag ignores curVersion.
                if (!File.Exists(DownloadedFlagFilePath(false, null, newVersion)) && File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                return filePath;
            }

            return string.Empty;
        }

        private static string DownloadedFlagFilePath(bool isPat, string curVersion, string newVersion)
        {
            // Flag names look like this: a patch from 1.2.0 to 1.3.0 gives pat_1.2.0_1.3.0.flag,
            // and a package for 1.3.0 gives pkg_1.3.0.flag.
            return GetFullPath(isPat ? "pat_" + curVersion + "_" + newVersion + ".flag" : "pkg_" + newVersion + ".flag");
        }

        public static void OnDownloadFile(bool isPat, string curVersion, string newVersion)
        {
            // Flags only matter on Windows, where the download file names do not carry the
            // versions.
            if (!FeatureConfig.IsWindows)
            {
                return;
            }

            string filePath = DownloadedFlagFilePath(isPat, curVersion, newVersion);

            if (!File.Exists(filePath))
            {
                // The stream returned by File.Create is disposed at once, so the empty flag file
                // is not left open.
                File.Create(filePath).Dispose();
            }
        }

        public static string GetPcPatchFilePath()
        {
            return GetLoaderFilePath();
        }

        public static string GetPcPatchResultPath()
        {
            return Path.Combine(GetWorkPath(), pcPatcResultName);
        }

        public static string GetLoaderFilePath()
        {
            return Path.Combine(GetWorkPath(), pcLoaderExeFileName);
        }

        private static string BuildTempLoaderFilePath()
        {
            // The temp copy sits next to the loader, with an extra .exe appended to the loader's
            // file name.
            return Path.Combine(GetWorkPath(), pcLoaderExeFileName) + ".exe";
        }

        public static string GetTempLoaderFile()
        {
            if (!FeatureConfig.IsWindows)
            {
                return string.Empty;
            }

            var tempFileName = BuildTempLoaderFilePath();

            // Any previous temp copy is removed and a fresh copy of the current loader is made, so
            // the returned path reflects the loader as it is now. File.Copy throws if the loader
            // itself is missing.
            if (File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }

            if (!File.Exists(tempFileName))
            {
                File.Copy(GetLoaderFilePath(), tempFileName);
            }

            return tempFileName;
        }

        public static void ClearTempLoaderFile()
        {
            if (!FeatureConfig.IsWindows)
            {
                return;
            }

            var tempFileName = BuildTempLoaderFilePath();

            if (File.Exists(tempFileName))
            {
                try
                {
                    File.Delete(tempFileName);
                }
                catch (Exception ex)
                {
                    DebugWrapper.LogException(ex);
                }
            }
        }

        public static void UpdatePcLoader()
        {
            if (!FeatureConfig.IsWindows)
            {
                return;
            }

            // A new loader exists only if a patch placed one in the patch result folder; otherwise
            // nothing is changed.
            var newLoaderPath = Path.Combine(GetPcPatchResultPath(), pcLoaderExeFileName);
            TextLog.writeLineWithParams(TLogType.ltLog, "#UpdateFolder#newLoaderPath:{0}", newLoaderPath);
            if (!File.Exists(newLoaderPath))
            {
                return;
            }

            TextLog.writeLineWithParams(TLogType.ltLog, "#UpdateFolder#newLoaderPath:{0} exist, replace old",
                newLoaderPath);
            var loaderPath = GetLoaderFilePath();
            // The old loader is deleted first because File.Copy without overwrite fails when the
            // target exists. If the delete fails, it is logged and the copy is still attempted.
            // That copy then fails and is logged as well.
            if (File.Exists(loaderPath))
            {
                try
                {
                    File.Delete(loaderPath);
                }
                catch (Exception ex)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(ex, $"{TAG} loaderPath:{loaderPath} delete failed: {ex.Message}");
                }
            }

            try
            {
                File.Copy(newLoaderPath, loaderPath);
            }
            catch (Exception ex)
            {
                DebugWrapper.LogExceptionWithExtraMessage(ex, $"{TAG} loaderPath:{loaderPath} replace failed: {ex.Message}");
            }
        }
    }
}
