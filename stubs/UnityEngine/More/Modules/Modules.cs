// Stands in for small engine modules the code names: UnityEngine.Profiling.Profiler and Unity.Profiling's ProfilerRecorder
// (figures of this process and of the frame loop), UnityEngine.CrashReportHandler, UnityEngine.AI.NavMeshAgent (no
// NavMesh is baked, so no path is found), UnityEngine.Video.VideoClip, UnityEngine.Assertions.Assert, and the types by which the namespaces
// UnityEngine.Assertions(.Must), UnityEngine.Analytics, UnityEngine.Experimental.AI and UnityEngine.PlayerLoop exist.
using System;
using System.Collections.Generic;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        static uint tempAllocatorSize = 4 * 1024 * 1024;

        public static bool enabled { get; set; }
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalMemory(false);
        public static long GetTotalReservedMemoryLong() => Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GetTotalAllocatedMemoryLong());
        public static long GetTotalUnusedReservedMemoryLong() => GetTotalReservedMemoryLong() - GetTotalAllocatedMemoryLong();
        public static long GetMonoHeapSizeLong() => GC.GetGCMemoryInfo().HeapSizeBytes;
        public static uint GetTempAllocatorSize() => tempAllocatorSize;
    }
}

namespace Unity.Profiling
{
    public struct ProfilerCategory
    {
        public string Name { get; }
        public ProfilerCategory(string categoryName) { Name = categoryName; }
        public static ProfilerCategory Render => new ProfilerCategory("Render");
        public static ProfilerCategory Scripts => new ProfilerCategory("Scripts");
        public static ProfilerCategory Memory => new ProfilerCategory("Memory");
        public static ProfilerCategory Internal => new ProfilerCategory("Internal");
        public override string ToString() => Name;
    }

    // Memory counters read the process's working set; timing counters ("Main Thread", "PlayerLoop"...) read the
    // length of the last frame of the frame loop, in nanoseconds.
    public struct ProfilerRecorder : IDisposable
    {
        readonly string stat;
        readonly bool memory;
        bool running;

        /// <summary>
        /// capacity is ignored and any non-null statName counts as Valid, while Unity reports Valid
        /// as false for a stat it does not know.
        /// </summary>
        public ProfilerRecorder(ProfilerCategory category, string statName, int capacity = 1)
        {
            stat = statName;
            memory = category.Name == "Memory";
            running = false;
        }

        public bool Valid => stat != null;
        public long CurrentValue => Sample();
        public long LastValue => Sample();
        public void Start() => running = true;
        public void Stop() => running = false;
        public void Reset() { }
        public void Dispose() => running = false;

        long Sample()
        {
            if (stat == null) return 0;
            if (memory) return Environment.WorkingSet;
            return running ? (long)(UnityEngine.Time.unscaledDeltaTime * 1e9) : 0;
        }
    }
}

namespace UnityEngine.CrashReportHandler
{
    public static class CrashReportHandler
    {
        static readonly Dictionary<string, string> metadata = new Dictionary<string, string>();

        /// <summary>
        /// Values are only kept in memory here, where Unity attaches them to the crash reports it
        /// sends.
        /// </summary>
        public static void SetUserMetadata(string key, string value) { if (value == null) metadata.Remove(key); else metadata[key] = value; }
    }
}

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        public bool isStopped { get; set; }
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public bool updatePosition { get; set; } = true;
        public bool pathPending => false;
        public float remainingDistance => 0f;
        public float stoppingDistance { get; set; }
        public Vector3 velocity { get; set; }
        public bool SetDestination(Vector3 target) => false;
    }
}

namespace UnityEngine.Experimental.AI
{
    public struct NavMeshQuery { }
}

namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        /// <summary>
        /// Always zero here; Unity gives the clip's length in seconds.
        /// </summary>
        public double length => 0.0;
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static bool raiseExceptions = true;
    }

}

namespace UnityEngine.Assertions.Must
{
    public static class MustExtensions { }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok = 0, NotInitialized = 1, AnalyticsDisabled = 2, TooManyItems = 3, SizeLimitReached = 4, TooManyRequests = 5, InvalidData = 6, UnsupportedPlatform = 7 }
}

namespace UnityEngine.PlayerLoop
{
    public struct Initialization { }
}
