using System;
using System.IO;

namespace GameBase
{
    /// <summary>
    /// The app's own text log. g_LogType is a TLogType bit mask; only types in it are written, one
    /// timestamped line each, to TextLog.txt under the persistent data path.
    /// </summary>
    public static class TextLog
    {
        public static int g_LogType = (int)TLogType.ltAll;

        private static StreamWriter _writer;

        public static bool canWriteLog(TLogType type)
        {
            return (g_LogType & (int)type) != 0;
        }

        public static void writeLine(TLogType type, string text)
        {
            if (!canWriteLog(type)) return;
            if (_writer == null)
            {
                _writer = new StreamWriter(Path.Combine(UnityEngine.Application.persistentDataPath, "TextLog.txt"), true) { AutoFlush = true };
            }
            _writer.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{type}] {text}");
        }

        public static void writeLineWithParams(TLogType type, string format, params object[] args)
        {
            if (!canWriteLog(type)) return;
            writeLine(type, string.Format(format, args));
        }

        public static void Close()
        {
            _writer?.Dispose();
            _writer = null;
        }
    }
}
