public static class DoStatusExtension
{
    /// <summary>
    /// True only for a finished, successful task.
    /// </summary>
    public static bool IsDone(this DoStatus status) => status == DoStatus.Done;
}
