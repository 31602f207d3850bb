/*
 * Serializable severity levels from Debug to Critical, with Undefined as 0.
 */
using System;

namespace GameAnalyticsSDK
{
    [Serializable]
    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
