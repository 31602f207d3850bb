// Stands in for more engine types the code names: TextMesh (3D text: keeps its text and settings) and TextAlignment,
// ISerializationCallbackReceiver, UnityException, StackTraceUtility, lightmap settings (LightmapSettings, LightmapData,
// LightmapsMode; no lighting is baked or computed), DynamicGI, SpriteMaskInteraction, AndroidJavaRunnable,
// UnityEngine.Rendering's stencil enums and UnityEngine.Android's permissions.
using System;

namespace UnityEngine
{
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAlignment alignment { get; set; }
        public TextAnchor anchor { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public bool richText { get; set; } = true;
        public Color color { get; set; } = Color.white;
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    [Serializable]
    public class UnityException : SystemException
    {
        public UnityException() : base("A Unity Runtime error occurred!") { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace() => new System.Diagnostics.StackTrace(1, true).ToString();
    }

    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
        public Texture2D lightmapDir { get; set; }
    }

    public sealed class LightmapSettings : Object
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;
    }

    public sealed class DynamicGI
    {
        /// <summary>
        /// The body is empty here, whereas in Unity this call schedules an update of the
        /// environment lighting.
        /// </summary>
        public static void UpdateEnvironment() { }
    }

    public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }

    public delegate void AndroidJavaRunnable();
}

namespace UnityEngine.Rendering
{
    public enum StencilOp { Keep = 0, Zero = 1, Replace = 2, IncrementSaturate = 3, DecrementSaturate = 4, Invert = 5, IncrementWrap = 6, DecrementWrap = 7 }
    public enum CompareFunction { Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }
    [Flags]
    public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}

namespace UnityEngine.Android
{
    public class PermissionCallbacks
    {
        public event Action<string> PermissionGranted;
        public event Action<string> PermissionDenied;
        public event Action<string> PermissionDeniedAndDontAskAgain;
        internal void Deny(string permission) => PermissionDenied?.Invoke(permission);
    }

    // Android's runtime permissions. Off Android nothing can grant one: a request is answered as denied.
    public struct Permission
    {
        public const string Camera = "android.permission.CAMERA";
        public const string Microphone = "android.permission.RECORD_AUDIO";
        public const string FineLocation = "android.permission.ACCESS_FINE_LOCATION";
        public const string CoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        public const string ExternalStorageRead = "android.permission.READ_EXTERNAL_STORAGE";
        public const string ExternalStorageWrite = "android.permission.WRITE_EXTERNAL_STORAGE";

        public static bool HasUserAuthorizedPermission(string permission) => false;
        public static void RequestUserPermission(string permission) { }
        public static void RequestUserPermission(string permission, PermissionCallbacks callbacks) => callbacks?.Deny(permission);
    }
}
