/*
 * Carries the outcome of preparing an offline package, built only through Ok or Fail. On success
 * it holds the package record with its id, version, hash, entry path, query, web root and source
 * URL. On failure it holds an error string.
 */
namespace Components.H5MiniGame
{
    /// <summary>
    /// 离线包校验目录结果。
    /// </summary>
    internal sealed class H5MiniGamePreparedPackage
    {
        public string GameId;
        public string Version;
        public string ContentHash;
        public string EntryPath;
        public string Query;
        public string WebRoot;
        public string SourceUrl;
    }

    /// <summary>
    /// 离线包校验运行结果。
    /// </summary>
    internal sealed class H5MiniGamePackagePrepareResult
    {
        public bool Success;
        public string Error;
        public H5MiniGamePreparedPackage Package;

        /// <summary>
        /// Ok leaves Error null and Fail leaves Package null, so callers check Success before
        /// reading either.
        /// </summary>
        public static H5MiniGamePackagePrepareResult Ok(H5MiniGamePreparedPackage package)
        {
            return new H5MiniGamePackagePrepareResult { Success = true, Package = package };
        }

        public static H5MiniGamePackagePrepareResult Fail(string error)
        {
            return new H5MiniGamePackagePrepareResult { Success = false, Error = error };
        }
    }
}
