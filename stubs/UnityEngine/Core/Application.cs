// Stands in for UnityEngine.Application and its enums (Unity engine): the running player's paths, platform and
// version; Quit ends the frame loop, OpenURL only logs.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum UserAuthorization { WebCam = 1 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();

        static readonly string root = Path.Combine(Path.GetTempPath(), "UnityEngineStandIn");

        public static event LogCallback logMessageReceived;
        public static event LowMemoryCallback lowMemory;
        public static event Action quitting;

        public static bool isPlaying { get { return !Engine.Quitting; } }
        /// <summary>
        /// Unity gives true here while playing inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Gives only desktop player values, taken from the host OS; Unity also reports editor and
        /// mobile platforms.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }
        /// <summary>
        /// This is settable here with a fixed default, as are identifier and internetReachability;
        /// in Unity all three are read-only.
        /// </summary>
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.example.standin";
        public static int targetFrameRate { get; set; } = -1;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string dataPath { get { return Folder("Data"); } }
        public static string streamingAssetsPath { get { return Folder("Data/StreamingAssets"); } }
        public static string persistentDataPath { get { return Folder("Persistent"); } }

        static string Folder(string name)
        {
            string path = Path.Combine(root, name);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static void Quit() { Engine.Quit(); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static bool HasUserAuthorization(UserAuthorization mode) { return false; }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }
        internal static void RaiseQuitting() { quitting?.Invoke(); }
    }
}
