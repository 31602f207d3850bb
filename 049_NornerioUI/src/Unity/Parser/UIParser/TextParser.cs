/*
 * Describes TextMeshPro and legacy Unity Text components as Clojure maps. Each kind has a bare
 * Parse that reads the component on top of UIParser's MaskableGraphic map of raycast target and
 * color. Each also has an overload that filters that map against defaultData[Type.Text] through
 * RemoveDuplicate.
 */
using static Nornerio.UI.Unity.Parser.FilterTool;
using TMPro;
using Lang = Nornerio.ClojureTool.Clj;
using Clojure = clojure.lang;
using Nornerio.UI.Unity.Components;
using Nornerio.ClojureTool;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Parser.UIParser
{
    public static class TextParser
    {
        public static object Parse(this TMP_Text t, Dictionary<Type, object> defaultData)
        {
            return RemoveDuplicate(defaultData[Type.Text], t.Parse());
        }
        public static object Parse(this TMP_Text t)
        {
            // The font material is read once and supplies the face dilate and all underlay values
            // below.
            var m = t.fontMaterial;

            // The MaskableGraphic map is the base, and the TMP entries are merged over it. Colors
            // holds the four gradient corners in the order top-left, top-right, bottom-left,
            // bottom-right, or null when the vertex gradient is off. AutoSize holds min size, max
            // size, character width adjustment and line spacing adjustment, or null when auto
            // sizing is off. The Overflow pair is [wrapping off, overflow mode is Overflow], and
            // the Shadow map comes from the material's underlay properties.
            return UIParser.Parse((MaskableGraphic)t).CastMap()
                .cons(Lang.Map
                    (
                        UIField.Text, t.text,
                        UIField.Color, ((Graphic)t).color.ToHexString(),
                        UIField.Colors, !t.enableVertexGradient ? null : Lang.Vector(t.colorGradient.topLeft.ToHexString(), t.colorGradient.topRight.ToHexString(), t.colorGradient.bottomLeft.ToHexString(), t.colorGradient.bottomRight.ToHexString()),
                        UIField.FontSize, t.fontSize,
                        UIField.AutoSize, !t.enableAutoSizing ? null : Lang.Vector(t.fontSizeMin, t.fontSizeMax, t.characterWidthAdjustment, t.lineSpacingAdjustment),
                        UIField.TextSpacing, Lang.Vector(t.characterSpacing, t.wordSpacing, t.lineSpacing, t.paragraphSpacing),
                        UIField.RichText, t.richText,
                        UIField.Overflow, Lang.Vector(!t.enableWordWrapping, t.overflowMode == TextOverflowModes.Overflow),
                        UIField.Alignment, t.alignment.ToKeyword(),
                        UIField.Face, Lang.Map(UIField.Width, m.GetFloat(ShaderUtilities.ID_FaceDilate).ToWidth()),
                        UIField.Outline, Lang.Map(UIField.Color, ((Color)t.outlineColor).ToHexString(), UIField.Width, t.outlineWidth),
                        UIField.Shadow, Lang.Map
                        (
                            UIField.Color, m.GetColor(ShaderUtilities.ID_UnderlayColor).ToHexString(),
                            UIField.Width, m.GetFloat(ShaderUtilities.ID_UnderlayDilate).ToWidth(),
                            UIField.Offset, Lang.Vector(m.GetFloat(ShaderUtilities.ID_UnderlayOffsetX), m.GetFloat(ShaderUtilities.ID_UnderlayOffsetY)),
                            UIField.Softness, m.GetFloat(ShaderUtilities.ID_UnderlaySoftness)
                        )
                    )
                );
        }

        /// <summary>
        /// 剔除默認的複製資料
        /// </summary>
        public static object Parse(this Text t, Dictionary<Type, object> defaultData)
        {
            return RemoveDuplicate(defaultData[Type.Text], t.Parse());
        }
        public static object Parse(this Text t)
        {
            // Legacy Text carries fewer fields, and its Overflow pair tests the horizontal and
            // vertical modes for Overflow. Here the MaskableGraphic map is merged last, over the
            // Text entries.
            return Lang.Map
                (
                    UIField.Text, t.text,
                    UIField.FontSize, t.fontSize,
                    UIField.RichText, t.supportRichText,
                    UIField.Overflow, Lang.Vector(t.horizontalOverflow == HorizontalWrapMode.Overflow, t.verticalOverflow == VerticalWrapMode.Overflow),
                    UIField.Alignment, t.alignment.ToKeyword()
                ).cons(UIParser.Parse((MaskableGraphic)t));
        }
    }
}
