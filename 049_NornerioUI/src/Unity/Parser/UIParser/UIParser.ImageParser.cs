/*
 * Describes a UI Image as Clojure data: sprite, fill type, fill method, fill origin, fill amount
 * and direction, merged with the shared MaskableGraphic data. Unity enum values map to fixed
 * keyword names. Fill origins are read relative to the fill method and named by row and column
 * (lower, middle or upper with left, center or right). Any value without a mapping throws. The
 * overload taking defaults filters the result so only values that differ from the given default
 * image data remain.
 */
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser.UIParser
{
    public static class ImageParser
    {
        /// <summary>
        ///     parse image
        /// </summary>
        /// <param name="i"></param>
        /// <param name="defaultImageData"></param>
        /// <returns></returns>
        public static object Parse(this Image i, object defaultImageData) =>
            FilterTool.RemoveDuplicate(defaultImageData, i.Parse());

        /// <summary>
        ///     parse image
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static object Parse(this Image i)
        {
            // An image with no sprite, or whose sprite name is blank, gets a nil image entry.
            // Otherwise the sprite name becomes a keyword in the img namespace.
            var spriteName = i.sprite == null ? null : i.sprite.name;
            // Fill method and origin are converted even when the type is not filled, so an
            // unmapped combination throws for any image. The MaskableGraphic map is merged last
            // and overrides any shared key.
            return Clj.Map(
                    UIField.Image, string.IsNullOrWhiteSpace(spriteName) ? null : Clj.Keyword("img", spriteName),
                    UIField.FillType, i.type.ToKeyword(),
                    UIField.FillMethod, Clj.Keyword(i.fillMethod.FillMethodToString()),
                    UIField.FillOrigin, Clj.Keyword(i.fillOrigin.FillOriginToString(i.fillMethod)),
                    UIField.FillAmount, i.fillAmount,
                    UIField.Clockwise, i.fillClockwise)
                .cons(UIParser.Parse((MaskableGraphic)i));
        }

        /// <summary>
        /// Maps the four Image.Type values to keywords, and any other value throws.
        /// </summary>
        private static object ToKeyword(this Image.Type type)
        {
            string s;
            switch (type)
            {
                case Image.Type.Sliced:
                    s = "sliced";
                    break;
                case Image.Type.Simple:
                    s = "simple";
                    break;
                case Image.Type.Tiled:
                    s = "tiled";
                    break;
                case Image.Type.Filled:
                    s = "filled";
                    break;
                default:
                    throw new Exception($"Not support Image.Type {type}");
            }
            
            return Clj.Keyword(s);
        }

        private static string FillMethodToString(this Image.FillMethod fillMethod)
        {
            switch (fillMethod)
            {
                case Image.FillMethod.Vertical: return "vertical";
                // Horizontal is named horizon, the same spelling LayoutParser uses for horizontal
                // layout groups.
                case Image.FillMethod.Horizontal: return "horizon";
                case Image.FillMethod.Radial90: return "radial-90";
                case Image.FillMethod.Radial180: return "radial-180";
                case Image.FillMethod.Radial360: return "radial-360";
                default: throw new Exception($"Not support fill method {fillMethod}");
            }
        }


        /// <summary>
        /// fillOrigin is a plain int whose meaning depends on the fill method, so it is cast to
        /// that method's origin enum. For example, Horizontal with 1 is OriginHorizontal.Right,
        /// giving middle-right, and Radial90 with 0 is Origin90.BottomLeft, giving lower-left.
        /// </summary>
        private static string FillOriginToString(this int fillOrigin, Image.FillMethod fillMethod)
        {
            switch (fillMethod)
            {
                // horizon
                case Image.FillMethod.Horizontal:
                {
                    switch ((Image.OriginHorizontal)fillOrigin)
                    {
                        case Image.OriginHorizontal.Left: return "middle-left";
                        case Image.OriginHorizontal.Right: return "middle-right";
                    }

                    // A value outside the method's origin enum, such as 2 with Horizontal, breaks
                    // out and reaches the throw below.
                    break;
                }
                // vertical
                case Image.FillMethod.Vertical:
                    switch ((Image.OriginVertical)fillOrigin)
                    {
                        case Image.OriginVertical.Bottom: return "lower-center";
                        case Image.OriginVertical.Top: return "upper-center";
                    }

                    break;
                // radius90
                case Image.FillMethod.Radial90:
                {
                    switch ((Image.Origin90)fillOrigin)
                    {
                        case Image.Origin90.BottomLeft: return "lower-left";
                        case Image.Origin90.TopLeft: return "upper-left";
                        case Image.Origin90.TopRight: return "upper-right";
                        case Image.Origin90.BottomRight: return "lower-right";
                    }

                    break;
                }
                // radius180
                case Image.FillMethod.Radial180:
                {
                    switch ((Image.Origin180)fillOrigin)
                    {
                        case Image.Origin180.Bottom: return "lower-center";
                        case Image.Origin180.Left: return "middle-left";
                        case Image.Origin180.Top: return "upper-center";
                        case Image.Origin180.Right: return "middle-right";
                    }

                    break;
                }
                // radius360
                case Image.FillMethod.Radial360:
                {
                    switch ((Image.Origin360)fillOrigin)
                    {
                        case Image.Origin360.Bottom: return "lower-center";
                        case Image.Origin360.Left: return "middle-left";
                        case Image.Origin360.Top: return "upper-center";
                        case Image.Origin360.Right: return "middle-right";
                    }

                    break;
                }
            }

            // Reached by any origin that has no name under its fill method, and by any fill method
            // not listed above.
            throw new Exception(
                $"Not support fill origin {fillOrigin} when fill method is {fillMethod}");
        }
    }
}
