/*
 * Stateless one-expression helpers that convert between bools, strings, integers, ticks, encodings
 * and byte arrays. Every encoding getter returns UTF-8, so text encoded through one getter decodes
 * through any other.
 */
using System;
using System.Collections.Generic;
using System.Text;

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

        public static bool strToBool(this string value)
        {
            // Accepts "1" or "true" in any casing; anything else, including null and "0", is
            // false, so boolToStr output reads back unchanged.
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static int boolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        public static bool strIsEqual(this string a, string b)
        {
            // Ordinal and case-sensitive; two nulls count as equal.
            return string.Equals(a, b, StringComparison.Ordinal);
        }

        public static bool strIsEqualIgnoreCase(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 100ns ticks to milliseconds, rounded to the nearest.
        /// </summary>
        public static long ticksRoundToMilliseconds(long ticks)
        {
            // Adding half a millisecond (5000 ticks) before the integer division rounds to the
            // nearest: 15000 ticks gives 2 ms, 14999 gives 1 ms.
            return (ticks + TimeSpan.TicksPerMillisecond / 2) / TimeSpan.TicksPerMillisecond;
        }

        public static Encoding getDefaultEncoding()
        {
            return Encoding.UTF8;
        }

        public static Encoding getCommunicationEncoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// Every game server talks in the communication encoding.
        /// </summary>
        public static Encoding getGameServerEncoding(string gameSign)
        {
            return getCommunicationEncoding();
        }

        public static byte[] stringToByteArray(string value, Encoding encoding)
        {
            return encoding.GetBytes(value);
        }

        public static string byteArrayToString(byte[] data, Encoding encoding)
        {
            return encoding.GetString(data);
        }

        /// <summary>
        /// Shallow copy; null stays null.
        /// </summary>
        public static T[] ArrayCopy<T>(this T[] source)
        {
            return source == null ? null : (T[])source.Clone();
        }

        public static string printArray<T>(this IEnumerable<T> items, string separator = ",")
        {
            // A null sequence prints the literal "null" instead of throwing, and null items come
            // out as empty text between separators.
            return items == null ? "null" : string.Join(separator, items);
        }
    }
}
