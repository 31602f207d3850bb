// Stands in for UnityEngine.SystemInfo and UnityEngine.Rendering.GraphicsDeviceType (Unity engine): the machine the
// stand-in runs on, with no graphics device (GraphicsDeviceType.Null).
using System;

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, OpenGLCore = 17 }
}

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        /// <summary>
        /// Gives the machine name; Unity gives a device identifier string.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int processorFrequency { get { return 0; } }
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get { return Rendering.GraphicsDeviceType.Null; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int maxTextureSize { get { return 16384; } }
        public static bool supportsInstancing { get { return false; } }
        public static float batteryLevel { get { return -1f; } }
        /// <summary>
        /// Always false, whatever the format; Unity reports the device's support.
        /// </summary>
        public static bool SupportsTextureFormat(TextureFormat format) { return false; }
    }
}
