/*
 * Central static switchboard for platform and feature queries. Platform identity comes from fixed
 * flags (Windows true, the other platforms false), and IsPC, IsMobile, IsApple, the platform
 * string and platform filtering all derive from them. App identity is read from GameConfig,
 * graphics switches from App.database.DynamicConfig, and hardware limits from
 * SystemWrapper.DeviceInfo and UnityEngine.SystemInfo.
 */
using Common;

using System;

using GameBase;

using UnityEngine;

namespace Components
{
    public static class FeatureConfig
    {
        public static bool IsClojureSupported = true;
        public static bool CanRunClojure = true;

        /// <summary>
        /// Returns true in the editor, or for a null list. An empty array returns false. Entries
        /// are compared case-sensitively against "windows", "ios", "android" and "mac", so
        /// "Windows" never matches.
        /// </summary>
        public static bool IsInPlatformRange(string[] platforms)
        {
            if (IsInEditor)
                return true;

            if (platforms == null)
                return true;

            foreach (var platform in platforms)
            {
                if ((IsWindows && platform == "windows")
                    || (IsIOS && platform == "ios")
                    || (IsAndroid && platform == "android")
                    || (IsMacOS && platform == "mac"))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// With the flags as written this returns "windows". The check order decides the result if
        /// more than one flag were true, and with no flag set it throws NotSupportedException.
        /// </summary>
        public static string GetPlatformStr()
        {
            if (IsWindows)
            {
                return "windows";
            }
            else if (IsAndroid)
            {
                return "android";
            }
            else if (IsIOS)
            {
                return "ios";
            }
            else if (IsMacOS)
            {
                return "mac";
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public static bool IsPlatformNeedCheckUpdate
        {
            get
            {
                return IsWindows || IsMacOS || IsIOS || IsAndroid;
            }
        }

        public static bool IsPC
        {
            get { return IsWindows || IsMacOS; }
        }

        /// <summary>
        /// Fixed value, not a runtime check, and every property built from the platform flags
        /// follows it.
        /// </summary>
        public static bool IsWindows
        {
            get { return true; }
        }

        public static bool IsMacOS
        {
            get { return false; }
        }

        public static bool IsIOS
        {
            get { return false; }
        }

        public static bool IsTVOS
        {
            get { return false; }
        }

        public static bool IsAndroid
        {
            get { return false; }
        }

        public static bool IsEnableIL2CPP
        {
            get { return false; }
        }

        public static bool IsApple
        {
            get { return IsIOS || IsMacOS; }
        }

        public static bool IsMobile
        {
            get { return IsIOS || IsAndroid; }
        }

        public static bool IsInEditor
        {
            get { return Application.isEditor; }
        }

        /// <summary>
        /// The main product's name, which other products' game names start with.
        /// </summary>
        public static string Keyword
        {
            // Reads the app name of the NORNERIO sub-app config, whatever the current AppType is.
            get { return GameConfig.Instance().App.GetSubAppConfig(AppType.NORNERIO).appName; }
        }

        public static string ProjectGameSign
        {
            get
            {
                return "3DHJD";
            }
        }

        public static AppType AppType
        {
            get
            {
                return GameConfig.Instance().App.AppType;
            }
        }

        public static bool IsProjectIntegrated
        {
            get
            {
                // Compares against the same literal that ProjectGameSign returns, so this stays
                // true while the two agree.
                return ProjectGameSign == "3DHJD";
            }
        }

        /// <summary>
        /// Builds a sign from the bundle id suffix after the prefix, upper-cased, with a "3D"
        /// prefix. Example: "com.prideria.hjdabc" gives "3DABC". Null for other ids.
        /// </summary>
        public static string GetUniqueGameSign()
        {
            // For a bundle id starting with the prefix below (case-insensitive), the remainder is
            // upper-cased and given a "3D" prefix, so a remainder "abc" yields "3DABC". Any other
            // id yields null.
            var bundleId = Application.identifier;
            if (bundleId.StartsWith("com.prideria.nornerio", StringComparison.OrdinalIgnoreCase))
            {
                return $"3D{bundleId.Substring("com.prideria.nornerio".Length).ToUpper()}";
            }
            return null;
        }

        public static bool IsSupportGPUInstancing()
        {
            // The && short-circuits, so the dynamic config entry is read only when the device
            // reports instancing support.
            return SystemWrapper.DeviceInfo.GetSupportInstancing()
            && Nornerio.ClojureTool.ClojureObjectConverter.CastBool(App.database.DynamicConfig.GetIn("graphics", "enable-gpu-instancing?"), true);
        }

        public static bool IsSupportSMAA()
        {
            // Requires a graphicsShaderLevel of at least 40, then a per-platform minimum of system
            // memory in MB; a Windows player with 3500 MB fails its 4000 threshold. Editor
            // platforms fall to the 2000 default, since the switch uses Application.platform
            // rather than the fixed flags.
            if (UnityEngine.SystemInfo.graphicsShaderLevel < 40) return false;
            int mem;
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsPlayer: mem = 4000; break;
                case RuntimePlatform.OSXPlayer: mem = 8000; break;
                case RuntimePlatform.IPhonePlayer: mem = 2000; break;
                case RuntimePlatform.Android: mem = 6000; break;
                default: mem = 2000; break;
            }
            if (SystemWrapper.DeviceInfo.GetSystemMemoryMb() < mem) return false;
            return true;
        }

        public static bool IsSupportMSAA()
        {
            return App.database.DynamicConfig.GetIn<bool>("graphics", "enable-msaa?");
        }

        public static bool IsSupportLocalNotification()
        {
            return IsMobile;
        }

        public static bool CanPreloadRes
        {
            // Strictly above 3000 MB, so exactly 3000 returns false.
            get { return SystemWrapper.DeviceInfo.GetSystemMemoryMb() > 3000; }
        }


        public static bool IsReleaseProduct()
        {
            return App.database.gameConfig.IsRelease;
        }

        public static bool IsDevelopmentProduct()
        {
            return false;
        }

        public static bool IsTextChatSupported()
        {
            return false;
        }
    }
}
