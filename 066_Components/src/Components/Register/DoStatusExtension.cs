namespace Components.Register
{
    public static class DoStatusExtension
    {
        /// <summary>
        /// A check's outcome as a finished task: Done when it passed, Fail when not.
        /// </summary>
        public static DoStatus ToDoneOrFail(this bool ok)
        {
            return ok ? DoStatus.Done : DoStatus.Fail;
        }
    }
}
