/*
 * Wraps the native Android APK patch call and chooses how many threads it may use, based on device
 * capacity.
 */
using System;
using UnityEngine;

namespace Components.Update
{
    public static class PatchAPI
    {
        public static VApkPathcResult Patch(AndroidJavaClass hotUnityClass, string patchFile, int useThreadNum, string newApkPath = null)
        {
            try
            {
                // The static Java method returns an int that is cast directly to the result enum.
                // Any exception is logged and turned into NotSupport instead of propagating.
                var result = hotUnityClass.CallStatic<int>("apkPatch", patchFile, useThreadNum, newApkPath);
                return (VApkPathcResult)result;
            }
            catch(Exception ex)
            {
                DebugWrapper.LogExceptionWithExtraMessage(ex,
                    $"ApkPatch Error! Thread:{useThreadNum}, NewApk:{!string.IsNullOrEmpty(newApkPath)}");
            }
        
            return VApkPathcResult.NotSupport;
        }
        
        public static int GetReasonableThreadNum()
        {
            // Any single low-end condition forces one thread. For example, 8 cores and 4000 MB of
            // memory but 300 MB available still gives 1; otherwise the result is 3.
            if (SystemInfo.processorCount < 4 ||
                SystemInfo.systemMemorySize < 2000 ||
                SystemWrapper.AndroidAPI.GetMemAvailMB() <= 350)
            {
                return 1;
            }

            return 3;
        }
    }
}
