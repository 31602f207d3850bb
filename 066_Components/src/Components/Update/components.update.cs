namespace Components.Update
{
    public enum VApkPathcResult
    {
        /// <summary>
        /// The failure value is negative, far below zero, so it can't be confused with Ok or other
        /// small result codes.
        /// </summary>
        NotSupport = -10000,
        Ok = 0
    }
}
