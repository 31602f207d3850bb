using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo.UniReport;
using UnityEngine;

namespace Components.UniReport.Reporter
{
    /// <summary>
    /// Crash and error reports with the attributes set so far (such as the username) added to
    /// each. No crash service is contacted; reports are written to the Unity log.
    /// </summary>
    public class ReporterBacktrace : IReporter, IExceptionReporter
    {
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

        public ReporterBacktrace Init()
        {
            _attributes["application.version"] = Application.version;
            return this;
        }

        public void SetAttribute(string key, string value)
        {
            lock (_attributes)
                _attributes[key] = value;
        }

        public void Report(string[] idPath, float value)
        {
            // Only errors go to the crash service; statistics events are left to the other channels.
        }

        public void Log(string message, Severity severity)
        {
            if (severity < Severity.Error) return;
            Debug.LogError($"[Backtrace] {severity} {message} {FormatAttributes()}");
        }

        public void Report(Exception exception, params (string key, string value)[] attributes)
        {
            Debug.LogError($"[Backtrace] {exception} {FormatAttributes(attributes)}");
        }

        private string FormatAttributes(params (string key, string value)[] extra)
        {
            lock (_attributes)
                return string.Join(", ", _attributes.Select(a => (a.Key, a.Value)).Concat(extra)
                    .Select(a => $"{a.Item1}={a.Item2}"));
        }
    }
}
