// Stands in for Unity.Profiling.ProfilerRecorder and ProfilerCategory (Unity engine): a started recorder reads the
// frame loop's own figures: "Main Thread" the time between frames, "PlayerLoop" the time of the last Step, and
// "System Used Memory" the process's working set; all times in nanoseconds.
using System;

namespace Unity.Profiling
{
    public struct ProfilerCategory
    {
        readonly string categoryName;
        public ProfilerCategory(string categoryName) { this.categoryName = categoryName; }
        public string Name { get { return categoryName; } }
        public static ProfilerCategory Memory { get { return new ProfilerCategory("Memory"); } }
        public static ProfilerCategory Internal { get { return new ProfilerCategory("Internal"); } }
    }

    public struct ProfilerRecorder : IDisposable
    {
        readonly string stat;
        bool recording;

        public ProfilerRecorder(ProfilerCategory category, string statName, int capacity = 1)
        {
            stat = statName;
            recording = false;
        }

        public bool Valid { get { return stat != null; } }
        public bool IsRunning { get { return recording; } }
        public void Start() { recording = true; }
        public void Stop() { recording = false; }
        public void Dispose() { recording = false; }

        public long LastValue { get { return recording ? Read() : 0L; } }
        public long CurrentValue { get { return recording ? Read() : 0L; } }

        long Read()
        {
            switch (stat)
            {
                case "Main Thread": return UnityEngine.Engine.frameIntervalNs;
                case "PlayerLoop": return UnityEngine.Engine.stepNs;
                case "System Used Memory": return Environment.WorkingSet;
                default: return 0L;
            }
        }
    }
}
