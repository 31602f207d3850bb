/*
 * Collects a snapshot of device, CPU, memory, graphics and screen facts from Unity's SystemInfo,
 * Screen and the Android bridge, then turns it into keyword/value pairs under a device namespace
 * for reporting. Each read goes through a SafeGet overload that hands SafeInvoke a fallback: the
 * CanNotReadStr marker for strings, false for bools and -1 for ints. Create performs every read
 * once. ToEdnKeyValues only formats the stored fields, so the pairs reflect the moment of creation
 * unless fields are assigned later.
 */
using System;
using System.Collections.Generic;
using BestHTTP.Extensions;
using GameBase;
using Zalnotia;
using Components.ExceptionUtils;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine;
using Tuple2 = System.Tuple<Zalnotia.Edn, Zalnotia.Edn>;

namespace Components.SystemWrapper
{
    // 设备信息: 有平台特色的获取方式
    public class DeviceInfo
    {
        #region 成员列表

        public string HashId;

        //if get not successful, value is CanNotReadStr
        public string Imei;                // IMEI
        public string UnityId;             // Unity平台下的设备id
        public string Platform;            // 运行平台
        public string OperatingSystem;     // 操作系统
        public string DeviceModel;         // 设备型号 Apple iPhone 8
        public string Manufacturer;        // 生厂商名
        public string CpuModel;            // Cpu型号 Apple A11 applications processor
        public int CpuCount;               // Cpu核心数量
        public int CpuSpeedMhz;            // Cpu速度 MHz
        public int TotalMemoryMb;          // 总内存 MB
        public int TotalGraphicMemoryMb;   // 总显存 MB
        public string GraphicDeviceName;   // 显存设备名
        public string GraphicDeviceVersion;    // 显存设备版本
        public int SupportShaderLevel; // 支持的shader等级
        public int SupportTextureSize;        //TextureSize
        public bool SupportGpuInstancing;
        public string GraphicDeviceType;   // 显存设备类型 OpenGLES3/Metal
        public bool SupportASTC;           // 是否支持图片压缩格式 ASTC
        public bool SupportETC2;           // 是否支持图片压缩格式 ETC2

        public int viewWidth;
        public int viewHeight;
        #endregion

        public static DeviceInfo Create()
        {
            // Fields are read in the order listed. The two texture-format flags call SafeGet
            // inline because they have no getter of their own, and the screen size is read
            // straight from Screen with no fallback.
            var info = new DeviceInfo()
            {
                HashId = GetDeviceHashId(),
                Imei = GetIMEI(),
                UnityId = GetUnityDeviceId(),
                Platform = GetPlatform(),
                Manufacturer = GetManufacturer(),
                DeviceModel = GetDeviceModel(),
                OperatingSystem = GetOperatingSystem(),
                CpuModel = GetCpuModel(),
                CpuCount = GetCpuCount(),
                CpuSpeedMhz = GetCpuSpeedMhz(),
                GraphicDeviceType = GetGraphicDeviceType(),
                GraphicDeviceName = GetGraphicDeviceName(),
                GraphicDeviceVersion = GetGraphicDeviceVersion(),
                TotalMemoryMb = GetSystemMemoryMb(),
                TotalGraphicMemoryMb = GetGraphicMemoryMb(),
                SupportShaderLevel = GetGraphicShaderLevel(),
                SupportTextureSize = GetMaxTextureSize(),
                SupportGpuInstancing = GetSupportInstancing(),
                SupportASTC = SafeGet(()=>UnityEngine.SystemInfo.SupportsTextureFormat(TextureFormat.ASTC_4x4)),
                SupportETC2 = SafeGet(()=>UnityEngine.SystemInfo.SupportsTextureFormat(TextureFormat.ETC2_RGBA8)),
                viewWidth = Screen.width,
                viewHeight = Screen.height,
            };
            return info;
        }
        public IEnumerable<Tuple2> ToEdnKeyValues()
        {
            var ns = "device";
            // The pairs are produced lazily and rebuilt from the current field values on every
            // enumeration. Strings go through ToEString, while counts and flags go through the
            // integer and bool builders.
            yield return new Tuple2(Edn.Kw(ns,"hash-id"), HashId.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"imei"), Imei.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"unity-id"), UnityId.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"platform"), Platform.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"operating-system"), OperatingSystem.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"manufacturer"), Manufacturer.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"device-model"), DeviceModel.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"cpu-model"), CpuModel.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"cpu-count"), Edn.NewEInteger(CpuCount));
            yield return new Tuple2(Edn.Kw(ns,"cpu-speed-mhz"), Edn.NewEInteger(CpuSpeedMhz));
            yield return new Tuple2(Edn.Kw(ns,"total-memory-mb"), Edn.NewEInteger(TotalMemoryMb));
            yield return new Tuple2(Edn.Kw(ns,"total-graphic-memory-mb"), Edn.NewEInteger(TotalGraphicMemoryMb));
            yield return new Tuple2(Edn.Kw(ns,"graphic-device-name"), GraphicDeviceName.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"graphic-device-type"), GraphicDeviceType.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"graphic-device-version"), GraphicDeviceVersion.ToEString());
            yield return new Tuple2(Edn.Kw(ns,"support-shader-level"), Edn.NewEInteger(SupportShaderLevel));
            yield return new Tuple2(Edn.Kw(ns,"support-texture-size"), Edn.NewEInteger(SupportTextureSize));
            yield return new Tuple2(Edn.Kw(ns,"support-gpu-instancing"), Edn.NewEBool(SupportGpuInstancing));
            yield return new Tuple2(Edn.Kw(ns,"support-astc"), Edn.NewEBool(SupportASTC));
            yield return new Tuple2(Edn.Kw(ns,"support-etc2"), Edn.NewEBool(SupportETC2));
            // The viewWidth and viewHeight fields are reported under the viewport-width and
            // viewport-height keys.
            yield return new Tuple2(Edn.Kw(ns,"viewport-width"), Edn.NewEInteger(viewWidth));
            yield return new Tuple2(Edn.Kw(ns,"viewport-height"), Edn.NewEInteger(viewHeight));
        }


        /// <summary>
        /// Returned by the string fallback, so consumers can tell a failed read from a real empty
        /// value such as the empty HashId.
        /// </summary>
        public const string CanNotReadStr = "__CanNotRead";
        private static string SafeGet(Func<string> func, string key = null, string userName = null)
        {
            return func.SafeInvoke(e =>
            {
               // Failures are reported only when a key is passed. Among the getters here only
               // GetIMEI passes one, so every other string read falls back to the marker without
               // reporting.
               if (key != null) LogGetInfoError(key, userName, e);
               return CanNotReadStr;
            });
        }
        
        private static bool SafeGet(Func<bool> func)
        {
            // A failed bool read falls back to false, so an unsupported feature and a failed query
            // look the same.
            return func.SafeInvoke(false);
        }
        
        private static int SafeGet(Func<int> func)
        {
            // A failed int read falls back to -1, which lies outside the real range of counts,
            // speeds and sizes.
            return func.SafeInvoke(-1);
        }

        public static void LogGetInfoError(string key, string userName, Exception e)
        {
            // Sends the key, the user name and only the exception's type name, not its message.
            GA.Report(GADesigns.DeviceReadInfoFail, key, userName, e.GetType().Name);
        }
        #region 获取信息

        // 平台
        public static string GetPlatform()
        {
            return SafeGet(()=>Application.platform.ToString());
        }

        // 获取设备型号
        public static string GetDeviceModel()
        {
            return SafeGet(()=>SystemInfo.deviceModel);
        }

        // 获取操作系统信息
        public static string GetOperatingSystem()
        {
            return SafeGet(()=>SystemInfo.operatingSystem);
        }

        // 获取设备生产商名
        public static string GetManufacturer()
        {
            // Chooses by platform: a fixed label in the editor and on Apple devices, the build
            // brand on Android, and the device model elsewhere. GetDeviceModel is wrapped itself,
            // so its failure already yields the marker before the outer SafeGet sees it.
            return SafeGet(()=> FeatureConfig.IsInEditor ? "UnityEditor" 
                : FeatureConfig.IsApple ? "Apple"
                : FeatureConfig.IsAndroid ? AndroidAPI.GetBuildBrand()
                : GetDeviceModel());
        }

        // 设备IMEI(仅Android)
        public static string GetIMEI()
        {
            // Non-Android platforms get the literal "Null" rather than the marker, so they never
            // count as read failures.
            if (FeatureConfig.IsAndroid)
            {
               return SafeGet(AndroidAPI.GetIMEI, "IMEI");
            }
            return "Null";
        }
        // 设备唯一标识
        public static string GetUnityDeviceId()
        {
            return SafeGet(()=> SystemInfo.deviceUniqueIdentifier);
        }

        public static string GetDeviceHashId()
        {
            return SafeGet(() =>
            {
                var unityId = SystemInfo.deviceUniqueIdentifier;
                // An empty or "n/a" id returns an empty string instead of a hash, so devices
                // without an id never share the hash of a placeholder. Any other id is MD5-hashed.
                if (string.IsNullOrEmpty(unityId) || unityId == "n/a" )
                {
                    return string.Empty;
                }
                return MD5Standard.ToMD5Str(unityId);
            });
        }
        // 获取CPU型号
        public static string GetCpuModel()
        {
            return SafeGet(()=> SystemInfo.processorType);
        }

        // 获取CPU核心数量
        public static int GetCpuCount()
        {
            // Like every int getter here, this returns -1 only when the read itself fails, not
            // when SystemInfo reports zero.
            return SafeGet(()=> SystemInfo.processorCount);
        }

        // 获取CPU速度 MHz
        public static int GetCpuSpeedMhz()
        {
            return SafeGet(()=> SystemInfo.processorFrequency);
        }

        // 获取显存设备名
        public static string GetGraphicDeviceName()
        {
            return SafeGet(()=> SystemInfo.graphicsDeviceName);
        }

        // 获取显存设备版本
        public static string GetGraphicDeviceVersion()
        {
            return SafeGet(()=>SystemInfo.graphicsDeviceVersion);
        }

        // 获取显存大小 MB
        public static int GetGraphicMemoryMb()
        {
            return SafeGet(()=>SystemInfo.graphicsMemorySize);
        }

        // 获取图形APi等级
        public static int GetGraphicShaderLevel()
        {
            return SafeGet(()=>SystemInfo.graphicsShaderLevel);
        }

        // 获取支持的最大纹理大小
        public static int GetMaxTextureSize()
        {
            return SafeGet(()=> SystemInfo.maxTextureSize);
        }

        public static bool GetSupportInstancing()
        {
            return SafeGet(() => SystemInfo.supportsInstancing);
        }

        // 获取图形API类型
        public static string GetGraphicDeviceType()
        {
            // The enum's ToString gives the member name, such as OpenGLES3 or Metal.
            return SafeGet(()=> SystemInfo.graphicsDeviceType.ToString());
        }

        // 获取内存大小 MB
        public static int GetSystemMemoryMb()
        {
            return SafeGet(()=>SystemInfo.systemMemorySize);
        }
        #endregion
    }
}
