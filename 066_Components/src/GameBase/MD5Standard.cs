/*
 * Hashes the UTF-8 bytes of text with MD5 and writes each of the 16 bytes as two upper-case hex
 * digits, giving 32 characters. Null text is not accepted by Encoding.GetBytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace GameBase
{
    /// <summary>
    /// MD5 of a string's UTF-8 bytes, as upper-case hex.
    /// </summary>
    public static class MD5Standard
    {
        public static string ToMD5Str(string text)
        {
            var builder = new StringBuilder(32);
            foreach (var b in System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text)))
            {
                builder.Append(b.ToString("X2"));
            }
            return builder.ToString();
        }

        public static string GetHashString16(string text)
        {
            // Characters 8 to 23 of the hex string, which are the hex of hash bytes 4 to 11.
            return ToMD5Str(text).Substring(8, 16);
        }
    }
}
