/*
 * Reads Unity profiler counters and turns them into the three indicator samples. The constructor
 * creates recorders for system memory, main thread time and player loop time, and starts the two
 * timing ones. Each explicit TakeSample reads one recorder and converts its raw value, so the
 * caller picks the sample by the IDetector<T> type it holds. Dispose releases all three recorders.
 */
using System;
using Crookshanks.Core.Indicators;
using UnityEngine;
using Memory = Crookshanks.Core.Indicators.Memory;
using ProfilerRecorder = Unity.Profiling.ProfilerRecorder;

namespace Crookshanks.Core
{
    public class UnityProfiler : IDetector<CPU>, IDetector<Memory>, IDetector<FrameRate>, IDisposable
    {
        private ProfilerRecorder memoryRecorder;
        private ProfilerRecorder mainThreadRecorder;
        private ProfilerRecorder cpuRecorder;
        
        public UnityProfiler()
        {
            memoryRecorder = new ProfilerRecorder(
                Unity.Profiling.ProfilerCategory.Memory, 
                "System Used Memory", 0);
            mainThreadRecorder = new ProfilerRecorder(
                Unity.Profiling.ProfilerCategory.Internal, 
                "Main Thread");
            cpuRecorder = new ProfilerRecorder(
                new Unity.Profiling.ProfilerCategory("PlayerLoop"), 
                "PlayerLoop");
            mainThreadRecorder.Start();
            cpuRecorder.Start();
        }

        CPU IDetector<CPU>.TakeSample()
        {
            // Timing values are in nanoseconds, so 16,000,000 divided by 1,000,000 gives 16 ms.
            return new CPU()
            {
                CostMs = cpuRecorder.LastValue / 1_000_000f,
            };
        }

        Memory IDetector<Memory>.TakeSample()
        {
            // Bytes to megabytes: 1,073,741,824 bytes gives 1024 MB.
            return new Memory()
            {
                UsageMB = memoryRecorder.CurrentValue / 1024f / 1024f,
            };
        }

        FrameRate IDetector<FrameRate>.TakeSample()
        {
            // Main thread time in nanoseconds is inverted to FPS, so 16,666,667 ns gives about 60;
            // the floor of 1 avoids dividing by zero while LastValue is still 0.
            return new FrameRate()
            {
                FPS = 1_000_000_000f / Mathf.Max(1f, mainThreadRecorder.LastValue)
            };
        }

        public void Dispose()
        {
            memoryRecorder.Dispose();
            cpuRecorder.Dispose();
            mainThreadRecorder.Dispose();
        }
    }
}
