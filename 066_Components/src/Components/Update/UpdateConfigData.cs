/*
 * Holds the update config as parsed from JSON, with field names matching the JSON keys.
 */
using System.Collections.Generic;

namespace Components.Update
{
    public class UpdateConfigData
    {
        /// <summary>
        /// The string fields start empty, so a key missing from the JSON leaves "" rather than
        /// null. The array, dictionary and supportHotUpdateVersion fields have no default and stay
        /// null when absent.
        /// </summary>
        public string version = "";
        public string info = "";
        public string patchInfo = "";
        public string url = "";
        public string pkgChecksum = "";
        public string patches = "";
        public string patchesChecksum = "";
        public string[] notForcedUpdateVersions; //不需标记为强制更新的历史版本，一般就限制低版本进来的，
        public string supportHotUpdateVersion; //支持热更的历史版本，一般只用与合法的游戏；
        public Dictionary<string, string[]> notSupportHotUpdateDevices; //不支持热更的设备列表 <机型，[安卓版本]>
        public string useBrowserVersion = "";		//如果当前版本低于useBrowserVersion，直接跳转Url
        public string pcBrowserDownloadUrl = "";//平台： windows/mac
        public string winSetupPkgUrl = "";      //平台: windows
    }
}
