/*
 * Extension that appends extra key/value labels to a base label array. When no extras are passed,
 * it returns the base array itself instead of a concatenation.
 */
using System.Collections.Generic;
using System.Linq;
using Debug = UnityEngine.Debug;

namespace Components.UniReport
{
    public static class TelemetryLabels
    {
        public static IEnumerable<(string key, string value)> With(
            this (string key, string value)[] baseLabels,
            params (string key, string value)[] extra
        )
        {
            return extra.Length == 0 ? baseLabels : baseLabels.Concat(extra);
        }
    }
}
