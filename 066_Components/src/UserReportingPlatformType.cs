using System;

/// <summary>
/// Platform where User Reporting is collecting data
/// </summary>
[Serializable]
public enum UserReportingPlatformType
{
    /// <summary>
    /// Nothing special
    /// </summary>
    Default,

    /// <summary>
    /// Report the state in a thread to allow user to keep interacting with the game while a report is collected
    /// </summary>
    Async
}
