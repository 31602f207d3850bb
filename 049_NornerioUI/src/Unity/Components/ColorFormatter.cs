/*
 * Converts between strings and UnityEngine.Color. Parsing accepts "#rrggbb", "#rrggbbaa", or "HSV"
 * followed by three two-digit decimal numbers. Both ToColor overloads wrap ParseColorString, and
 * ToHexString writes the nine-character hex form that the parser reads back.
 */
using System;
using System.Globalization;
using UnityEngine;
using Lang = Nornerio.ClojureTool.Clj;

namespace Nornerio.UI.Unity.Components
{
    public static class ColorFormatter
    {
        /// <summary>
        /// ParseColorString writes the ref only on success, so an unparsable or null string returns
        /// colorDefault unchanged.
        /// </summary>
        public static Color ToColor(this string s, Color colorDefault)
        {
            var color = colorDefault;
            ParseColorString(s, ref color);
            return color;
        }
        /// <summary>
        /// Null when the string does not parse.
        /// </summary>
        public static Color? ToColor(this string s)
        {
            var color = default(Color);
            return ParseColorString(s, ref color) ? color : (Color?)null;
        }
        public static bool ParseColorString(this string s, ref Color c)
        {
            // Seven characters give opaque RGB; for example, "#ff8000" gives r 1, g 128/255 ≈
            // 0.502, b 0 and a 1. From eight characters on, an alpha pair at index 7 is required,
            // so an eight-character string returns false.
            if (s?.Length > 6 && s[0] == '#')
            {
                int r = 255, g, b, a = 255;
                if (TryParseHex(s, 1, out r))
                {
                    if (TryParseHex(s, 3, out g))
                    {
                        if (TryParseHex(s, 5, out b))
                        {
                            if (s.Length >= 8)
                            {
                                if (s.Length < 9 || !TryParseHex(s, 7, out a)) { return false; }
                            }
                            c = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
                            return true;
                        }
                    }
                }
            }
            else if (s?.Length == 9 && s.Substring(0, 3) == "HSV" && uint.TryParse(s.Substring(3, 2), out var h) && uint.TryParse(s.Substring(5, 2), out var ss) && uint.TryParse(s.Substring(7, 2), out var v))
            {
                // Each two-digit component is divided by 99, so "HSV509999" gives hue 50/99 ≈
                // 0.505 with full saturation and value.
                c = Color.HSVToRGB(h / 99f, ss / 99f, v / 99f);
                return true;
            }
            return false;
        }
        private static bool TryParseHex(string str, int start, out int vl)
            => int.TryParse(str.Substring(start, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vl);

        public static string ToHexString(this Color color)
        {
            string HexString(float x)
            {
                // Components are truncated, not rounded: 0.5 gives 127, hex "7f". A single digit
                // gets a leading zero, which keeps two digits per channel.
                String hex = Convert.ToString((int)(x * 255), 16);
                return hex.Length == 1 ? "0" + hex : hex;
            };
            return "#" + HexString(color.r) + HexString(color.g) + HexString(color.b) + HexString(color.a);
        }
    }
}
