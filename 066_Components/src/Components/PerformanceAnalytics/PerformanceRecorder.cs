/*
 * Holds one shared set of performance recorders. Run creates a UnityProfiler and three Recorders
 * over it, for CPU cost, memory use and frame rate. Each Recorder keeps 300 samples, reads one
 * float per sample and grades it with a ValueMark function. All three are handed to a
 * BackgroundRecordManager with a 1000 ms duration. Stop disposes the manager and then the
 * profiler, so Run must come before Stop.
 */
using Crookshanks.Core;
using Crookshanks.Core.Indicators;
using System;
using Components.MemoryTool;
using Crookshanks.Utils;
using Components.SystemWrapper;

namespace Components.PerformanceAnalytics
{
    /// <summary>
    /// 性能数据录制
    /// </summary>
    public class PerformanceRecorder
    {
        public static PerformanceRecorder Instance { get; } = new PerformanceRecorder();
        /// <summary>
        /// 缓存指标数据到单线程队列，启动后台线程输出到Logger
        /// </summary>
        private BackgroundRecordManager _recordManager;

        /// <summary>
        /// CPU点录制Recorder
        /// </summary>
        public Recorder<CPU> cpuRecorder { get; private set; }

        /// <summary>
        /// Memory点录制Recorder
        /// </summary>
        public Recorder<Memory> memoryRecorder { get; private set; }

        /// <summary>
        /// FPS点刘录制Recorder
        /// </summary>
        public Recorder<FrameRate> fpsRecorder { get; private set; }

        public UnityProfiler Profiler { get; private set; }

        public void Run()
        {
            Profiler = new UnityProfiler();

            cpuRecorder = new Recorder<CPU>(Profiler,
                capacity: 300,
                cpu => cpu.CostMs,
                CpuCostMark);

            memoryRecorder = new Recorder<Memory>(Profiler,
                capacity: 300,
                memory => memory.UsageMB,
                MakeMemoryMark(DeviceInfo.GetSystemMemoryMb(), MemoryInfoHelper.EnsureLimitByDeviceInfo()));

            fpsRecorder = new Recorder<FrameRate>(Profiler,
                capacity: 300,
                frame => frame.FPS,
                FpsMark);

            _recordManager = new BackgroundRecordManager(
                durationMs: 1000,
                cpuRecorder,
                memoryRecorder,
                fpsRecorder
            );
        }

        /// <summary>
        /// Grades memory use in MB against bands that assume Warn &lt; Error &lt; total * 1.2. With
        /// total 4096, Warn 1500 and Error 2500: 2000 is Warning, 3000 is Bad, and both 5000 (over
        /// 4915.2) and anything below 1 are Throw.
        /// </summary>
        private Func<float, ValueMark> MakeMemoryMark(float total, LimitInfo limitInfo)
        {
            return value =>
            {
                if (value < 1)
                {
                    return ValueMark.Throw;
                }

                if (value < limitInfo.Warn)
                {
                    return ValueMark.Good;
                }

                if (value < limitInfo.Error)
                {
                    return ValueMark.Warning;
                }

                if (value < total * 1.2f)
                {
                    return ValueMark.Bad;
                }

                return ValueMark.Throw;
            };
        }

        private ValueMark CpuCostMark(float v)
        {
            switch (v)
            {
                // Cases are tested top-down, so each one only sees values at or above the previous
                // bound; 40 ms falls to Warning. A NaN matches no relational pattern and lands in
                // default as Bad.
                case < 0.1f:
                    return ValueMark.Throw;
                case < 34.482758f:
                    return ValueMark.Good;
                case < 50:
                    return ValueMark.Warning;
                default:
                    return ValueMark.Bad;
            }
        }

        private ValueMark FpsMark(float v)
        {
            switch (v)
            {
                // The comparisons are strict, so exactly 29 is Warning and exactly 20 is Bad; 25
                // gives Warning.
                case > 1000:
                    return ValueMark.Throw;
                case > 29:
                    return ValueMark.Good;
                case > 20:
                    return ValueMark.Warning;
                default:
                    return ValueMark.Bad;
            }
        }

        public void Stop()
        {
            _recordManager.Dispose();
            Profiler.Dispose();
        }
    }
}
