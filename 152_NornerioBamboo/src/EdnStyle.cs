/*
 * Converts a C# identifier to lower-case, hyphen-separated text in one pass, inserting a hyphen at
 * word boundaries and turning each underscore into one.
 */
using System.Text;

namespace Nornerio.Bamboo
{
    public static class EdnStyle
    {
        /// <summary>
        /// A C# name in EDN keyword style: "InOutQuad" becomes "in-out-quad" and "Zi_Pai"
        /// becomes "zi-pai".
        /// </summary>
        public static string ToEdnStyleString(this string name)
        {
            var sb = new StringBuilder(name.Length + 4);
            for (var i = 0; i < name.Length; i++)
            {
                var c = name[i];
                if (c == '_')
                {
                    sb.Append('-');
                    continue;
                }
                // A hyphen goes before an upper-case letter that follows a lower-case letter or a
                // digit, or that starts a word after an acronym: "HTTPServer" gives "http-server"
                // and "Level2Up" gives "level2-up".
                if (char.IsUpper(c) && i > 0 && name[i - 1] != '_'
                    && (char.IsLower(name[i - 1]) || char.IsDigit(name[i - 1])
                        || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                    sb.Append('-');
                sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }
    }
}
