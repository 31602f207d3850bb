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
    }
}
