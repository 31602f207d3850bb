namespace UnityTelemetry.Log
{
    /// <summary>
    /// Severity of a log entry. Ordered with the lowest severity first.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Declaration order sets the numeric values that LogEntry uses to index its lowercase
        /// level names.
        /// </summary>
        Debug,
        Info,
        Warning,
        Error,
        Critical,
    }
}
