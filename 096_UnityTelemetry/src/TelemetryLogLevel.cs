namespace UnityTelemetry
{
    /// <summary>
    /// Severity of entries passed to <see cref="TelemetryOptions{T}.Logger"/>, also
    /// used as the filter threshold <see cref="TelemetryOptions{T}.MinLogLevel"/>.
    /// Setting the threshold to <see cref="None"/> suppresses all entries.
    /// </summary>
    public enum TelemetryLogLevel
    {
        Debug,
        Warning,
        Error,
        /// <summary>
        /// Must stay last: filtering uses level &gt;= MinLogLevel, so None passes no real entry.
        /// </summary>
        None,
    }
}
