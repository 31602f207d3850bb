/*
 * Bridges Unity C# to Java on Android. Most calls go through one cached static Java wrapper class,
 * while others reach Android classes such as Build, Process, PendingIntent and the alarm service
 * directly through the JNI helper types. The current activity is looked up once from the Unity
 * player and cached, and methods that need an intent, a package manager or a system service start
 * from it. Temporary Java objects sit in using blocks so their references are released after each
 * call.
 */
using UnityEngine;

namespace Components.SystemWrapper
{
    public static class AndroidAPI
    {
        private static AndroidJavaClass _api_cache;
        private static AndroidJavaObject _currentActivity;
        /// <summary>
        /// Created on first access and then kept, so every wrapper call below shares one Java class
        /// reference.
        /// </summary>
        private static AndroidJavaClass api
        {
            get
            {
                if (_api_cache == null)
                {
                    _api_cache = new AndroidJavaClass("com.prideria.androidwrapper.AndroidAPI");
                }
                return _api_cache;
            }
        }

        public static void InstallApk(string apkPath)
        {
            api.CallStatic("InstallApkNew", apkPath);
        }

        public static long GetSDFreeSize()
        {
            return api.CallStatic<long>("GetSDFreeSize");
        }

        public static string GetApplicationApkPath()
        {
            // Reads Unity's Application.dataPath and makes no Java call.
            return Application.dataPath;
        }

        //Start download, return download id
        public static long StartDownload(string url, string path, string file, string title, string desc)
        {
            return api.CallStatic<long>("StartDownload", url, path, file, title, desc);
        }

        public static string QueryDownloadStatus(long taskId)
        {
            // The id reaches Java as its decimal string, not as a long.
            return api.CallStatic<string>("QueryDownloadStatus", taskId.ToString());
        }

        public static string GetIMEI()
        {
            return api.CallStatic<string>("GetIMEI");
        }
        public static string GetMEID()
        {
            return api.CallStatic<string>("GetMEID");
        }

        public static void RequirePermissionWithoutCallback(string permission)
        {
            api.CallStatic("RequirePermissionWithoutCallback", permission);
        }

        public static string GetClipboard()
        {
            return api.CallStatic<string>("GetClipboardText");
        }
        public static void SetClipboard(string text)
        {
            api.CallStatic("SetClipboardText", text);
        }

        public static AndroidJavaObject UnityPlayerActivity
        {
            get
            {
                // Looked up once. The Unity player class wrapper is disposed right after reading
                // currentActivity, while the activity reference itself stays cached.
                if (_currentActivity == null)
                {
                    using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        _currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                    }
                }
                return _currentActivity;
            }
        }

        public static string GetLaunchURL()
        {
            using (var intent = UnityPlayerActivity.Call<AndroidJavaObject>("getIntent"))
            using (var data = intent.Call<AndroidJavaObject>("getData"))
            {
                // getData gives null when the launch intent carries no URI, and that case returns
                // an empty string instead of calling toString on null.
                return data == null ? string.Empty : data.Call<string>("toString");
            }
        }

        public static void KillSelfProcess()
        {
            Debug.Log("== KillSelfProcess");
            using (var androidProcessClass = new AndroidJavaClass("android.os.Process"))
            {
                // Passes this process's own pid to killProcess.
                androidProcessClass.CallStatic("killProcess", androidProcessClass.CallStatic<int>("myPid"));
            }
        }

        public static string GetBuildBrand()
        {
            using (var build = new AndroidJavaClass("android.os.Build"))
            {
                return build.GetStatic<string>("BRAND");
            }
        }

        public static string GetBuildManufacturer()
        {
            using (var build = new AndroidJavaClass("android.os.Build"))
            {
                return build.GetStatic<string>("MANUFACTURER");
            }
        }

        public static void RestartApp()
        {
            // Schedules a relaunch of the app's launch intent through the alarm service, then
            // finishes the activity and kills the process. The alarm has to be set before the
            // kill, because nothing else here starts the app again.
            using (var packageManager = AndroidAPI.UnityPlayerActivity
                       .Call<AndroidJavaObject>("getPackageManager"))
            using (var intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",
                       Application.identifier))
            {
                int flagActivityClearTop = 0x04000000;
                int flagActivityClearTask = 0x00008000;
                int flagActivityNewTask = 0x10000000;
                // The clear-top, clear-task and new-task flags are OR-ed into one int, so the
                // relaunch starts in a fresh task.
                int combinedFlags = flagActivityClearTop | flagActivityClearTask | flagActivityNewTask;
                // setFlags returns an intent reference, and binding it to a discard variable lets
                // the using block release that reference.
                using (var _ = intent.Call<AndroidJavaObject>("setFlags", combinedFlags))
                using (var pendingIntentClass = new AndroidJavaClass("android.app.PendingIntent"))
                using (var pendingIntent = pendingIntentClass.CallStatic<AndroidJavaObject>("getActivity",
                           AndroidAPI.UnityPlayerActivity,
                           0,
                           intent,
                           1 << 27))
                using (var alarmManager =
                       AndroidAPI.UnityPlayerActivity.Call<AndroidJavaObject>("getSystemService", "alarm"))
                using (var systemClass = new AndroidJavaClass("java.lang.System"))
                {
                    var miliSeconds = systemClass.CallStatic<long>("currentTimeMillis");
                    const int rtc = 1;
                    // The alarm is set 400 ms past the current wall-clock time, which gives finish
                    // and the process kill time to run before the relaunch.
                    alarmManager.Call("set", rtc, miliSeconds + 400, pendingIntent);
                }
            }

            AndroidAPI.UnityPlayerActivity.Call("finish");
            KillSelfProcess();
        }
        public static int GetSDKVersion()
        {
            using (var androidVersionClass = new AndroidJavaClass("android.os.Build$VERSION"))
            {
                return androidVersionClass.GetStatic<int>("SDK_INT");
            }
        }


        public static long GetMemAvailMB()
        {
            using (var activityManager = AndroidAPI.UnityPlayerActivity
                       .Call<AndroidJavaObject>("getSystemService", "activity"))
            using (var memInfo = new AndroidJavaObject("android.app.ActivityManager$MemoryInfo"))
            {
                activityManager.Call("getMemoryInfo", memInfo);
                // availMem is in bytes, and two integer divisions by 1024 give whole megabytes,
                // truncated. For example, 3,221,225,472 bytes gives 3072.
                return memInfo.Get<long>("availMem") / 1024 / 1024;
            }
        }

        public static void RunOnAndroidUIThread(this AndroidJavaObject a, System.Action action)
        {
            // The action is wrapped as a Java Runnable and handed to the activity's runOnUiThread,
            // so it runs on Android's UI thread rather than Unity's.
            AndroidAPI.UnityPlayerActivity.Call("runOnUiThread", new AndroidJavaRunnable(action));
        }
    }
}
