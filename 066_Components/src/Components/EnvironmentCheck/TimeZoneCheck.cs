/*
 * Probes whether the local time zone can be resolved by reading DateTime.Now. On any exception it
 * shows a blocking message box whose single Yes button force-quits the app, and returns false;
 * otherwise it returns true.
 */
using System;
using Components.UniReport;
using GameBase.EngineImport;
using Nornerio.Bamboo.UniReport;
using UnityEngine;

namespace Components.EnvironmentCheck
{
    public static class TimeZoneCheck
    {
        public static bool CheckTimeZoneProblem()
        {
            try
            {
                // Reading the local time triggers the time zone lookup; the value itself is
                // discarded.
                var _ = DateTime.Now;
                return true;
            }
            catch (TimeZoneNotFoundException)
            {
                ShowCriticalError($"无法识别当前时区", false);
                return false;
            }
            catch (InvalidTimeZoneException)
            {
                ShowCriticalError($"当前时区格式不合法", false);
                return false;
            }
            catch (Exception ex)
            {
                ShowCriticalError($"{ex}", false);
                return false;
            }
        }
        
        private static void ShowCriticalError(string msg, bool report = true)
        {
            // Every call in this class passes false, so the Critical log is skipped and only the
            // dialog appears.
            if (report)
            {
                UniReport.UniReport.Instance.Log(msg, Severity.Critical);
            }
            ConfirmationBox.ShowMessage($"遇到致命问题：\n{msg}", (action, t) =>
            {
                UnityImport.ForceQuit();
            }, ConfirmationBoxButtons.Yes, "退出");
        }
    }
}
