/*
 * Converts between Unity colors and hex text: it wraps text in a rich-text color tag, formats a
 * color as #RRGGBBAA, and parses #RRGGBB or #RRGGBBAA back into a color through a two-digit hex
 * helper.
 */
using System.Globalization;
using UnityEngine;

namespace ViewComponents.Data
{
    public class ColorString
    {
        public static string ColorRichText(string content, Color color)
        {
            // ToHtmlStringRGBA gives eight hex digits without the '#', so red becomes
            // <color=#FF0000FF>text</color>.
            return "<color=#" + ColorUtility.ToHtmlStringRGBA(color) + ">" + content + "</color>";
        }

        // color 转 string
        public static string Color2Hex(Color c)
        {
            // Each channel is scaled to 0–255 and truncated, not rounded, so a channel of 0.5
            // becomes 127 and is written as 7F.
            return string.Format("#{0}{1}{2}{3}", ((int) (c.r * 255)).ToString("X2"),
                ((int) (c.g * 255)).ToString("X2"), ((int) (c.b * 255)).ToString("X2"),
                ((int) (c.a * 255)).ToString("X2"));
        }

        // string 转 color
        public static bool Hex2Color(string s, out Color c)
        {
            // Needs a leading '#' and at least six more characters; any other input falls through
            // to white and false.
            if (s.Length > 1 && s[0] == '#' && s.Length > 6)
            {
                // Alpha stays 255 (opaque) unless the string is eight or more characters long.
                int r, g, b, a = 255;
                if (TryParseHexByte(in s, 1, out r) && TryParseHexByte(in s, 3, out g) &&
                    TryParseHexByte(in s, 5, out b) &&
                    (s.Length < 8 || TryParseHexByte(in s, 7, out a)))
                {
                    c = new Color(r / 255f, g / 255f, b / 255f,
                        a / 255f);
                    return true;
                }
            }

            c = Color.white;
            return false;
        }

        internal static bool TryParseHexByte(in string str, in int start, out int vl)
        {
            // Reads exactly two characters from start as hexadecimal with the invariant culture,
            // so "ff" and "FF" both give 255.
            return int.TryParse(str.Substring(start, 2), NumberStyles.HexNumber,
                CultureInfo.InvariantCulture, out vl);
        }
    }
}
