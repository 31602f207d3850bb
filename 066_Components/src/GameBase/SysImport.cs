using System;

namespace GameBase
{
    /// <summary>
    /// Conversions shared by the ini files and the message formats: a bool is written "1" or "0".
    /// </summary>
    public static class SysImport
    {
        public static string boolToStr(bool value)
        {
            return value ? "1" : "0";
        }

        public static bool strToBool(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
