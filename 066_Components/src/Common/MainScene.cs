/*
 * Scene entry point that, on each enable, starts error reporting, checks the time zone, starts the
 * performance recorder, sets the quality level and then loads the application entry scenes.
 */
using UnityEngine;
using Components;

namespace Common
{
    public class MainScene : MonoBehaviour
    {
        void OnEnable()
        {
            if (!PrepareEnvironment()) return;

            Components.MemoryTool.QualityHelper.DynamicSetQualityLevel();

            SceneLoader.Instance.Load(SceneType.ApplicationEntryScenes, false);
        }

        private bool PrepareEnvironment()
        {
            Components.UniReport.UniReport.Instance.Init();

            // A failed time-zone check stops here, so the entry scenes are not loaded. A failure
            // of the performance recorder is only reported and does not stop startup.
            if (!Components.EnvironmentCheck.TimeZoneCheck.CheckTimeZoneProblem()) return false;

            try
            {
                Components.PerformanceAnalytics.PerformanceRecorder.Instance.Run();
            }
            catch (System.Exception e)
            {
                Components.UniReport.UniReport.Instance.Report(e);
            }

            return true;
        }
    }
}
