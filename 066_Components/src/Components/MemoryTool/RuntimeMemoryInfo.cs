/*
 * Samples runtime memory usage, derives warning and error thresholds from device RAM, and draws an
 * on-screen overlay when usage crosses them. MemoryInfoHelper fills a RuntimeMemoryInfo from Unity
 * profiler counters plus the process working set. The working set comes from psapi on Windows and
 * from System.Diagnostics elsewhere. RuntimeMemoryTracker computes its thresholds once in Awake
 * and resamples in LateUpdate at a fixed interval; OnGUI only renders the last message it stored.
 */
using System;
using UnityEngine;
using UnityEngine.Profiling;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace Components.MemoryTool
{
    public struct RuntimeMemoryInfo
    {
        public double UnityReservedMemoryMB;
        public double MonoReservedMemoryMB;
        public double GraphicsMemoryMB;
        public double TempAllocMemoryMB;
        public double TotalFromProcessMB;
        public double TotalFromSysMB;
        public double Total()
        {
            // In the editor the total is the sum of Unity, Mono and temp allocator reserves; in
            // players it is the process working set read from the OS.
            if (FeatureConfig.IsInEditor)
            {
                return UnityReservedMemoryMB + MonoReservedMemoryMB + TempAllocMemoryMB;
            }
            else
            {
                return TotalFromSysMB;
            }
        }

        public override string ToString()
        {
            return $"Total:{Total():F0}MB,Unity:{this.UnityReservedMemoryMB:F0}MB,Mono:{this.MonoReservedMemoryMB:F0}MB";
        }
    }

    static class MemoryInfoHelper
    {
        /// <summary>
        /// Converts bytes to megabytes: 1048576 bytes times this gives 1.0.
        /// </summary>
        public const double unitMB = 1.0 / 1048576;

        public static RuntimeMemoryInfo GetMemoryUsageInfo()
        {
            var info = new RuntimeMemoryInfo();
            info.UnityReservedMemoryMB = Profiler.GetTotalReservedMemoryLong() * unitMB;
            info.MonoReservedMemoryMB = Profiler.GetMonoHeapSizeLong() * unitMB;
            info.TempAllocMemoryMB = Profiler.GetTempAllocatorSize() * unitMB;
            // Any failure of the native read is logged and yields 0, so on devices the total then
            // reads 0 MB.
            info.TotalFromSysMB = SafeGet(() => NativeAPI.GetMemoryUsing() * unitMB, 0);
            return info;
        }

        /// <summary>
        /// Example: 4096 MB RAM gives error 2457.6 and warn 2048. An iPhone with 2000 MB gives
        /// error 1220 and warn 1120, Android with 2000 MB gives 1300 and 1200, and other platforms
        /// use 70%.
        /// </summary>
        public static LimitInfo EnsureLimitByDeviceInfo()
        {
            var sysInfo = SystemInfo.systemMemorySize;
            if (sysInfo > 2200)
            {
                return new LimitInfo() { Error = sysInfo * 0.6f, Warn = sysInfo * 0.5f };
            }
            var platform = Application.platform;
            if (platform == RuntimePlatform.IPhonePlayer)
            {
                return new LimitInfo() { Error = sysInfo * 0.61f, Warn = sysInfo * 0.61f - 100 };
            }
            else if (platform == RuntimePlatform.Android)
            {
                return new LimitInfo() { Error = sysInfo * 0.65f, Warn = sysInfo * 0.65f - 100 };
            }
            return new LimitInfo() { Error = sysInfo * 0.7f, Warn = sysInfo * 0.7f - 100 };
        }
        private static long GetProcessMemory()
        {
            var process = Process.GetCurrentProcess();
            // Process caches its counters, so Refresh is needed for a current working set on every
            // call.
            process.Refresh();
            return process.WorkingSet64;
        }

        /// <summary>
        /// Wraps a reader so that an exception is logged and the fallback value is returned instead
        /// of propagating.
        /// </summary>
        private static T SafeGet<T>(Func<T> action, T valueIfError = default)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                DebugWrapper.LogError(e.ToString());
                return valueIfError;
            }
        }

        private class NativeAPI
        {
            /// <summary>
            /// The size fields are pointer-sized, so the struct size follows the process bitness.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            private struct PROCESS_MEMORY_COUNTERS
            {
                public uint cb;
                public uint PageFaultCount;
                public UIntPtr PeakWorkingSetSize;
                public UIntPtr WorkingSetSize;
                public UIntPtr QuotaPeakPagedPoolUsage;
                public UIntPtr QuotaPagedPoolUsage;
                public UIntPtr QuotaPeakNonPagedPoolUsage;
                public UIntPtr QuotaNonPagedPoolUsage;
                public UIntPtr PagefileUsage;
                public UIntPtr PeakPagefileUsage;
            }
            [DllImport("kernel32.dll")]
            private static extern IntPtr GetCurrentProcess();
            [DllImport("psapi.dll", SetLastError = true)]
            private static extern bool GetProcessMemoryInfo(IntPtr hProcess, out PROCESS_MEMORY_COUNTERS counters, uint size);

            public static long GetMemoryUsing()
            {
                // Windows player and editor read the psapi counters; every other platform uses the
                // Process working set.
                if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    return GetMemoryWindows();
                }
                return GetProcessMemory();
            }

            static long GetMemoryWindows()
            {
                var mem_counters = new PROCESS_MEMORY_COUNTERS();
                // The API requires cb to hold the struct size, which differs between 32-bit and
                // 64-bit processes.
                mem_counters.cb = (uint)Marshal.SizeOf(typeof(PROCESS_MEMORY_COUNTERS));
                if (GetProcessMemoryInfo(GetCurrentProcess(), out mem_counters, mem_counters.cb))
                {
                    // WorkingSetSize is pointer-sized and is widened to long.
                    return (long)mem_counters.WorkingSetSize.ToUInt64();
                }
                else
                {
                    // SetLastError on the import makes the Win32 error code here meaningful;
                    // SafeGet catches this exception.
                    throw new Exception("GetProcessMemoryInfo returned false. Error Code is " + Marshal.GetLastWin32Error());
                }
            }
        }
    }

    /// <summary>
    /// 运行时内存监视器：开关放在预制体上比放在代码中更灵活
    /// </summary>
    public class RuntimeMemoryTracker : MonoBehaviour
    {
        /// <summary>
        /// Seconds between samples. The countdown in LateUpdate makes the real gap longer by up to
        /// one frame.
        /// </summary>
        [SerializeField]
        private float updateIntervalSec = 1f;
        /// <summary>
        /// Starts negative so the first LateUpdate samples immediately.
        /// </summary>
        private float nextUpdateDuration = -1;

        /// <summary>
        /// Serialized, but overwritten in Awake by the limits derived from the device.
        /// </summary>
        [SerializeField]
        private LimitInfo limitInfo;
        private string showMsg;
        /// <summary>
        /// Shared by every tracker and built lazily inside OnGUI, because GUI.skin is only usable
        /// during OnGUI.
        /// </summary>
        private static GUIStyle wndStyle;

        private void Awake()
        {
            this.limitInfo = MemoryInfoHelper.EnsureLimitByDeviceInfo();
        }

        private void OnGUI()
        {
            // An empty message hides the overlay; in release builds this is the case while usage
            // stays under the warning limit.
            if (String.IsNullOrEmpty(showMsg))
            {
                return;
            }

            if (wndStyle == null)
            {
                wndStyle = new GUIStyle(GUI.skin.box);
                wndStyle.richText = true;
                // Example: a 1920-pixel-wide screen gives 30, 1280 gives 20, and 720 gives 11.25,
                // which is clamped to 18.
                wndStyle.fontSize = (int)Mathf.Clamp(Screen.width / 1280f * 20, 18, 30);
                wndStyle.alignment = TextAnchor.LowerLeft;
            }

            GUIContent content = new GUIContent(showMsg);
            Vector2 size = wndStyle.CalcSize(content);
            // Anchors the box to the bottom-left corner, sized to fit the text.
            GUI.Box(new Rect(0, Screen.height - size.y, size.x, size.y), showMsg, wndStyle);
        }

        private void LateUpdate()
        {
            if (nextUpdateDuration < 0)
            {
                nextUpdateDuration = updateIntervalSec;

                var info = MemoryInfoHelper.GetMemoryUsageInfo();
                var total = info.Total();
                if (total > this.limitInfo.Error)
                {
                    this.showMsg = $"内存使用：{info}， 最大阈值：{this.limitInfo.Error:F0}MB，随时可能闪退！！！";
                    // The style exists only after OnGUI has run once, so the color is set only
                    // when the style is available.
                    if (wndStyle != null)
                    {
                        wndStyle.normal.textColor = Color.red;
                    }
                }
                else if (total > this.limitInfo.Warn)
                {
                    this.showMsg = $"内存使用：{info}， 告警阈值：{this.limitInfo.Warn:F0}MB，可能需要优化";
                    if (wndStyle != null)
                    {
                        wndStyle.normal.textColor = Color.yellow;
                    }
                }
                else if (FeatureConfig.IsDevelopmentProduct())
                {
                    // Below the warning limit the usage line is shown only in development
                    // products.
                    this.showMsg = $"内存使用：{info}，最大允许：{this.limitInfo.Error:F0}MB，暂时安全";
                    if (wndStyle != null)
                    {
                        wndStyle.normal.textColor = Color.white;
                    }
                }
                else
                {
                    this.showMsg = null;
                }
            }
            else
            {
                // Time.deltaTime counts down until the value drops below zero, which triggers the
                // next sample.
                nextUpdateDuration -= Time.deltaTime;
            }
        }
    }

}
