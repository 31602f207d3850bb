using System.IO;
using GameBase.EngineImport;

namespace GameBase
{
    /// <summary>
    /// Files cached under a folder of the writable data path ("cache" unless named).
    /// </summary>
    public static class CacheHelper
    {
        public static string GetFullPath(string fileName, string folder = "cache")
        {
            return Path.Combine(UnityImport.getValidFileName(folder), fileName);
        }

        public static bool ContainCache(string fileName, string folder = "cache")
        {
            return File.Exists(GetFullPath(fileName, folder));
        }

        public static void WriteCache(byte[] data, string fileName, string folder = "cache")
        {
            var path = GetFullPath(fileName, folder);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// The cached bytes, or null when the file is not cached.
        /// </summary>
        public static byte[] ReadCache(string fileName, string folder = "cache")
        {
            var path = GetFullPath(fileName, folder);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// One file name per url: the MD5 of the url, keeping the extension of its path.
        /// </summary>
        public static string url2CacheName(string url)
        {
            var path = url;
            if (System.Uri.TryCreate(url, System.UriKind.Absolute, out var uri))
            {
                path = uri.AbsolutePath;
            }
            return MD5Standard.ToMD5Str(url) + Path.GetExtension(path);
        }
    }
}
