/*
 * Reads and writes one plain text file per user name, built from the PlayerArchives_{0}.dat
 * template, and logs the error text and returns false when the file operation fails.
 */
using GameBase;
using GameBase.EngineImport;
using LitJson;

namespace Common {
    /// <summary>
    /// 喜加一备份存档
    /// </summary>
    public static class PlayerArchiveForSSE {
        /// <summary>
        /// 文件名模版
        /// </summary>
        private const string CsArchivesFileName = "PlayerArchives_{0}.dat";

        /// <summary>
        /// A null or empty user name returns false without touching the file system; user "u1", for
        /// example, maps to PlayerArchives_u1.dat before getValidFileName resolves the path.
        /// </summary>
        public static bool Read(string username, out string data) {
            data = null;
            if (string.IsNullOrEmpty(username)) return false;
            string errorMessage;
            if (TextFile.readFile(UnityImport.getValidFileName(string.Format(CsArchivesFileName, username)),
                out data, out errorMessage)) return true;
            TextLog.writeLine(TLogType.ltError, errorMessage);
            return false;
        }

        public static bool Save(string username, string data) {
            if (string.IsNullOrEmpty(username)) return false;
            string errorMessage;
            if (TextFile.writeFile(UnityImport.getValidFileName(string.Format(CsArchivesFileName, username)), data,
                false, out errorMessage)) return true;
            TextLog.writeLine(TLogType.ltError, errorMessage);
            return false;
        }
    }
}
