/*
 * Translates between the hyphenated alignment names used in Clojure data and two Unity alignment
 * enums, in both directions. The string side parses a name into a TextMeshPro TextAlignmentOptions
 * or a legacy TextAnchor. The enum side turns a value back into a Clojure keyword of the same
 * name, so a value that came from a name maps back to that name. All four methods share one
 * vocabulary: a vertical prefix (upper, middle, lower) plus a horizontal suffix, and the
 * TextAnchor side knows only left, center and right. Anything outside the listed cases throws.
 */
using System;
using Clojure = clojure.lang;
using Lang = Nornerio.ClojureTool.Clj;
using TMPro;
using UnityEngine;

namespace Nornerio.UI.Unity.Components
{
    public static class AlignmentFormatter
    {
        /// <summary>
        /// A null name yields defaultAlignment, which is MidlineLeft unless the caller passes
        /// another; any other unlisted string throws. The center names map to the GeoAligned
        /// members, so "middle-center" gives MidlineGeoAligned. The justified and flush names are
        /// accepted here but not by ToTextAnchor.
        /// </summary>
        public static TextAlignmentOptions ToTextAlignment(this string name, TextAlignmentOptions defaultAlignment= TextAlignmentOptions.MidlineLeft)
            => name switch
            {
                "upper-left" => TextAlignmentOptions.TopLeft,
                "upper-center" => TextAlignmentOptions.TopGeoAligned,
                "upper-right" => TextAlignmentOptions.TopRight,
                "upper-justified" => TextAlignmentOptions.TopJustified,
                "upper-flush" => TextAlignmentOptions.TopFlush,
                "middle-left" => TextAlignmentOptions.MidlineLeft,
                "middle-center" => TextAlignmentOptions.MidlineGeoAligned,
                "middle-right" => TextAlignmentOptions.MidlineRight,
                "middle-justified" => TextAlignmentOptions.MidlineJustified,
                "middle-flush" => TextAlignmentOptions.MidlineFlush,
                "lower-left" => TextAlignmentOptions.BottomLeft,
                "lower-center" => TextAlignmentOptions.BottomGeoAligned,
                "lower-right" => TextAlignmentOptions.BottomRight,
                "lower-justified" => TextAlignmentOptions.BottomJustified,
                "lower-flush" => TextAlignmentOptions.BottomFlush,
                null=>defaultAlignment,
                _=> throw new Exception("Not support alignment "+name)
            };

        /// <summary>
        /// Inverse of ToTextAlignment over exactly its fifteen names; for example, BottomFlush
        /// becomes the keyword lower-flush. Any other TextAlignmentOptions member has no case and
        /// throws, including one set on a component directly rather than through a name.
        /// </summary>
        public static Clojure.Keyword ToKeyword(this TextAlignmentOptions textAlignment)
            => Lang.Keyword(textAlignment switch
            {
                TextAlignmentOptions.TopLeft => "upper-left",
                TextAlignmentOptions.TopGeoAligned => "upper-center",
                TextAlignmentOptions.TopRight => "upper-right",
                TextAlignmentOptions.TopJustified => "upper-justified",
                TextAlignmentOptions.TopFlush => "upper-flush",
                TextAlignmentOptions.MidlineLeft => "middle-left",
                TextAlignmentOptions.MidlineGeoAligned => "middle-center",
                TextAlignmentOptions.MidlineRight => "middle-right",
                TextAlignmentOptions.MidlineJustified => "middle-justified",
                TextAlignmentOptions.MidlineFlush => "middle-flush",
                TextAlignmentOptions.BottomLeft => "lower-left",
                TextAlignmentOptions.BottomGeoAligned => "lower-center",
                TextAlignmentOptions.BottomRight => "lower-right",
                TextAlignmentOptions.BottomJustified => "lower-justified",
                TextAlignmentOptions.BottomFlush => "lower-flush",
                _ => throw new System.Exception("Not support TextAlignment " + textAlignment.ToString())
            });
        /// <summary>
        /// Uses the same names as ToTextAlignment, limited to the nine TextAnchor positions, so
        /// "upper-justified" or "middle-flush" throw here. A null name returns defaultAnchor, which
        /// is MiddleLeft by default.
        /// </summary>
        public static TextAnchor ToTextAnchor(this string name, TextAnchor defaultAnchor= TextAnchor.MiddleLeft)
            => name switch
            {
                "upper-left" => TextAnchor.UpperLeft,
                "upper-center" => TextAnchor.UpperCenter,
                "upper-right" => TextAnchor.UpperRight,
                "middle-left" => TextAnchor.MiddleLeft,
                "middle-center" => TextAnchor.MiddleCenter,
                "middle-right" => TextAnchor.MiddleRight,
                "lower-left" => TextAnchor.LowerLeft,
                "lower-center" => TextAnchor.LowerCenter,
                "lower-right" => TextAnchor.LowerRight,
                null => defaultAnchor,
                _ => throw new Exception("Not support alignment " + name)
            };
        /// <summary>
        /// Covers all nine TextAnchor members, so the throwing arm is reached only by a value cast
        /// from an out-of-range integer.
        /// </summary>
        public static Clojure.Keyword ToKeyword(this TextAnchor textAnchor)
        => Lang.Keyword(textAnchor switch
        {
            TextAnchor.UpperLeft => "upper-left",
            TextAnchor.UpperCenter => "upper-center",
            TextAnchor.UpperRight => "upper-right",
            TextAnchor.MiddleLeft => "middle-left",
            TextAnchor.MiddleCenter => "middle-center",
            TextAnchor.MiddleRight => "middle-right",
            TextAnchor.LowerLeft => "lower-left",
            TextAnchor.LowerCenter => "lower-center",
            TextAnchor.LowerRight => "lower-right",
            _ => throw new System.Exception("Not support TextAnchor " + textAnchor.ToString())
        });
    }
}
