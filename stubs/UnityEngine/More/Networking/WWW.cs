// Stands in for the engine's older web API UnityEngine.WWW (its URL escaping) and the escaping it shares with
// UnityWebRequest: space as '+', reserved and non-ASCII bytes as %XX.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    internal static class WWWTranscoder
    {
        const string Forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";

        public static string URLEncode(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                if (b == ' ') sb.Append('+');
                else if (b < 32 || b > 126 || Forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("X2"));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }

        public static string URLDecode(string s, Encoding e)
        {
            if (s == null) return null;
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '+') bytes.Add((byte)' ');
                else if (c == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
                else bytes.AddRange(e.GetBytes(c.ToString()));
            }
            return e.GetString(bytes.ToArray());
        }
    }

    [Obsolete("Use UnityWebRequest, a fully featured replacement which is more efficient and has additional features")]
    public class WWW
    {
        public static string EscapeURL(string s) => WWWTranscoder.URLEncode(s, Encoding.UTF8);
    }
}
