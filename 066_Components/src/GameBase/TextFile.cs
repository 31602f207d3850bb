/*
 * Reads or writes a whole UTF-8 text file and turns any exception into a false result with an
 * error string that starts with the file name; the out values are set to empty strings first.
 */
using System;
using System.IO;
using System.Text;

namespace GameBase
{
    /// <summary>
    /// Whole-file text reads and writes in UTF-8; failures come back as false with the reason.
    /// </summary>
    public static class TextFile
    {
        public static bool readFile(string fileName, out string text, out string error)
        {
            text = "";
            error = "";
            try
            {
                text = File.ReadAllText(fileName, Encoding.UTF8);
                return true;
            }
            catch (Exception e)
            {
                error = fileName + ": " + e.Message;
                return false;
            }
        }

        public static bool writeFile(string fileName, string text, bool append, out string error)
        {
            error = "";
            try
            {
                // Builds the full parent directory chain first, so writing into a new folder
                // works; CreateDirectory does nothing when the folder exists.
                var dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
                Directory.CreateDirectory(dir);
                // Append adds to the end and creates the file if it is missing; otherwise the
                // whole file is replaced.
                if (append)
                    File.AppendAllText(fileName, text, Encoding.UTF8);
                else
                    File.WriteAllText(fileName, text, Encoding.UTF8);
                return true;
            }
            catch (Exception e)
            {
                error = fileName + ": " + e.Message;
                return false;
            }
        }
    }
}
