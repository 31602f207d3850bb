/*
 * Draws a frame-rate readout as an IMGUI label near the bottom-left of the screen. The text is
 * rebuilt every updateInterval seconds from PerformanceRecorder's profiler, and the cached text is
 * redrawn on each OnGUI call.
 */
using Crookshanks.Core.Indicators;
using UnityEngine;

namespace Components.PerformanceAnalytics
{
    /// <summary>
    /// 运行时性能指标绘制
    /// </summary>
    public class IndicatorDrawer : MonoBehaviour
    {
        [SerializeField] private bool showFPS;
        [SerializeField] private float updateInterval = 0.2f;

        [SerializeField] private GUIStyle textStyle;

        private float nextUpdateTime = 0;
        private string text = null;

        private void OnGUI()
        {
            if (nextUpdateTime > 0)
            {
                nextUpdateTime -= Time.deltaTime;
            }
            else
            {
                // Adding the interval keeps any overshoot: at -0.05 with an interval of 0.2, the
                // next refresh is 0.15 s away.
                nextUpdateTime += updateInterval;

                // Profiler is assigned only in PerformanceRecorder.Run, so Run must have executed
                // before a sample is taken.
                var profiler = PerformanceRecorder.Instance.Profiler;
                var fpsProfiler = (Crookshanks.Core.IDetector<FrameRate>)profiler;
                var cpuProfiler = (Crookshanks.Core.IDetector<CPU>)profiler;
                text = null;
                if (showFPS)
                {
                    text = $"FPS:{fpsProfiler.TakeSample().FPS:F1}  FPS2:{1000 / cpuProfiler.TakeSample().CostMs:F1}";
                }
            }

            if (text != null)
            {
                GUI.Label(new Rect(10, Screen.height - 40, 500, 100), text, textStyle);
            }
        }
    }
}
