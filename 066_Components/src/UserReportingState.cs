/// <summary>
/// Which state the form is in
/// </summary>
public enum UserReportingState
{
    /// <summary>
    /// Not doing anything
    /// </summary>
    Idle,
    /// <summary>
    /// Collecting debug information
    /// </summary>
    CreatingUserReport,

    /// <summary>
    /// Showing form
    /// </summary>
    ShowingForm,

    /// <summary>
    /// In the process of sending a report
    /// </summary>
    SubmittingForm,
}
