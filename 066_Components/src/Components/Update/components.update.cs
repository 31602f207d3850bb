namespace Components.Update
{
    public enum VApkPathcResult
    {
        /// <summary>
        /// The failure value is negative, far below zero, so it can't be confused with Ok or other
        /// small result codes.
        /// </summary>
        NotSupport = -10000,
        /// <summary>
        /// The patch library could not be loaded, or the patch has not reported a result yet.
        /// </summary>
        vApkResultPatchLoadError = -10001,
        Ok = 0
    }
}
