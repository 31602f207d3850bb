public static class DoStatusExtension
{
    /// <summary>
    /// True only for a finished, successful task.
    /// </summary>
    public static bool IsDone(this DoStatus status) => status == DoStatus.Done;

    /// <summary>
    /// A check's outcome as a finished task: Done when it passed, Fail when not.
    /// </summary>
    public static DoStatus ToDoneOrFail(this bool ok)
    {
        return ok ? DoStatus.Done : DoStatus.Fail;
    }
}
