/*
 * Forwards reports to Unity's Debug log. A metric becomes one "[UniReport] id,path = value" line.
 * A message is logged at Debug.Log, LogWarning or LogError according to its severity. An exception
 * goes through LogException, preceded by an error line listing its attributes.
 */
using System;
using System.Linq;
using Nornerio.Bamboo.UniReport;
using UnityEngine;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// Writes reports, logs and exceptions to the Unity log, at the level their severity names.
    /// </summary>
    public class ReporterUnity : IReporter, IExceptionReporter
    {
        /// <summary>
        /// Returns the same instance, so construction and Init can be chained in one expression.
        /// </summary>
        public ReporterUnity Init()
        {
            return this;
        }

        public void Report(string[] idPath, float value)
        {
            Debug.Log($"[UniReport] {string.Join(",", idPath)} = {value}");
        }

        public void Log(string message, Severity severity)
        {
            switch (severity)
            {
                case Severity.Debug:
                case Severity.Info:
                    Debug.Log(message);
                    break;
                case Severity.Warning:
                    Debug.LogWarning(message);
                    break;
                // Every severity not listed above, including any above Warning, is logged as an
                // error.
                default:
                    Debug.LogError(message);
                    break;
            }
        }

        public void Report(Exception exception, params (string key, string value)[] attributes)
        {
            // Attributes ("scene","main") and ("id","3") give the line "scene=main, id=3"; with no
            // attributes only the exception is logged.
            if (attributes.Length > 0)
                Debug.LogError(string.Join(", ", attributes.Select(a => $"{a.key}={a.value}")));
            Debug.LogException(exception);
        }
    }
}
