/*
 * Copies styling fields from a data map onto TextMeshPro and legacy Unity UI text components,
 * reading each field with a cast that takes a fallback value. The fill flag picks that fallback:
 * when true, an absent field resets to a fixed default, and when false, it keeps the component's
 * current value, so a partial update can be laid over an earlier one. The TextMeshPro path first
 * makes sure the font asset holds every character of the new string. It then sets text, colors,
 * sizing, spacing, wrapping, outline, face dilation and the underlay shadow on its material.
 * Widths in the data are mapped to shader dilation through ToDilate, with ToWidth as its inverse.
 */
using clojure.lang;
using Nornerio.ClojureTool;
using System;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.Components
{
    public static class TextComponents
    {
        /// <summary>
        /// Declared async void, so callers cannot await it; the text and every later property are
        /// set only after the missing characters have been added.
        /// </summary>
        public static async void UpdateText(this TMP_Text text, object data, bool fill = true)
        {
            var textContent = data.Get(UIField.Text).CastString(fill ? "" : text.text);
            // Adds the new string's characters to the font asset before the text is assigned, so
            // they are already in the font when TextMeshPro renders it.
            await text.font.AddMissingCharacters(textContent);
            text.text = textContent;

            var colors = data.Get(UIField.Colors)?.CastVector();
            // Default text color used when filling; it also fills any gradient corner whose color
            // is missing.
            var color = new Color(1f, 1f, 0.47451f);
            if (colors != null)
            {
                // Only exactly four colors turn the gradient on, in the order top-left, top-right,
                // bottom-left, bottom-right. With any other length, filling turns the gradient off
                // and makes it the default color, while a non-filling update keeps the current
                // gradient state.
                var hasColors = colors.count() == 4;
                text.enableVertexGradient = hasColors || (!fill && text.enableVertexGradient);
                text.colorGradient = hasColors ? new VertexGradient(
                    colors.nth(0).CastString().ToColor(fill ? color : text.colorGradient.topLeft),
                    colors.nth(1).CastString().ToColor(fill ? color : text.colorGradient.topRight),
                    colors.nth(2).CastString().ToColor(fill ? color : text.colorGradient.bottomLeft),
                    colors.nth(3).CastString().ToColor(fill ? color : text.colorGradient.bottomRight)
                    ) : (fill ? new VertexGradient(color) : text.colorGradient);
                (text as Graphic).color = Color.white;
            }
            else
            {
                // A single Color field is read only when Colors is absent; it turns the gradient
                // off and clears it, so the base color alone tints the text.
                var colorText = data.Get(UIField.Color).CastString();
                if (colorText != null)
                {
                    text.enableVertexGradient = false;
                    (text as Graphic).color = colorText.ToColor(fill ? color : (text as Graphic).color);
                    text.colorGradient = new VertexGradient();
                }
                else if (fill)
                {
                    (text as Graphic).color = color;
                    text.enableVertexGradient = false;
                    text.colorGradient = new VertexGradient();
                }
            }

            // Filling resets the size to 40; otherwise an absent FontSize keeps the current size.
            text.fontSize = data.Get(UIField.FontSize).CastFloat(fill ? 40f : (float)text.fontSize);

            var autoSize = data.Get(UIField.AutoSize);

            // Auto sizing is on only when AutoSize holds two or four numbers, read as minimum
            // size, maximum size, character width adjustment and line spacing adjustment. When
            // filling without them, the defaults are 20, 80, 0 and 0.
            text.enableAutoSizing = ((autoSize != null && ((autoSize.CastVector().count() == 2) || (autoSize.CastVector().count() == 4)))) || (!fill && text.enableAutoSizing);
            var fontSizes = ((Vector4)autoSize.CastVector4(fill ?
                new Vector4(20f, 80f, 0f, 0f)
                : new Vector4(text.fontSizeMin, text.fontSizeMax, text.characterWidthAdjustment, text.lineSpacingAdjustment)
                ));
            text.fontSizeMin = fontSizes.x;
            text.fontSizeMax = fontSizes.y;
            text.characterWidthAdjustment = fontSizes.z;
            text.lineSpacingAdjustment = fontSizes.w;

            // The order is character, line, word and paragraph spacing; filling resets all four to
            // zero.
            var spacing = data.Get(UIField.TextSpacing).CastVector4(fill ?
                Vector4.zero
                : new Vector4(text.characterSpacing, text.lineSpacing, text.wordSpacing, text.paragraphSpacing));
            text.characterSpacing = spacing.x;
            text.lineSpacing = spacing.y;
            text.wordSpacing = spacing.z;
            text.paragraphSpacing = spacing.w;
            text.richText = data.Get(UIField.RichText).CastBool(!fill && text.richText);
            text.alignment = (data.Get(UIField.Alignment).CastKeyword()?.Name).ToTextAlignment(fill ? TextAlignmentOptions.CenterGeoAligned : text.alignment);
            (text as Graphic).raycastTarget = data.Get(UIField.RaycastTarget).CastBool(!fill && (text as Graphic).raycastTarget);

            var overflow = data.Get(UIField.Overflow).CastVector();
            // Overflow holds two flags: a true first flag turns word wrapping off, and a true
            // second flag picks Overflow over Truncate. For example, [true false] gives no
            // wrapping and truncation; with no Overflow field, filling gives no wrapping and
            // Overflow mode.
            text.enableWordWrapping = (!overflow?.nth(0, null)?.CastBool(false)) ?? (!fill && text.enableWordWrapping);
            text.overflowMode = overflow?.nth(1, null)?.CastBool(false).ToOverflowMode() ?? (fill ? TextOverflowModes.Overflow : text.overflowMode);

            // When filling, an absent outline color falls back to black and an absent width to
            // zero.
            var outline = data.Get(UIField.Outline);
            text.outlineColor = (Color32)(outline?.Get(UIField.Color)).CastString().ToColor(fill ? Color.black : (Color)text.outlineColor);
            text.outlineWidth = (float)(outline?.Get(UIField.Width)?.CastFloat(0) ?? (fill ? 0 : text.outlineWidth));

            // fontMaterial gives this text its own material instance, so the face and shadow
            // values set below stay on this text.
            var fontMaterial = text.fontMaterial;
            var face = data.Get(UIField.Face);
            // A face width of 0.5 maps to dilate 0, a width of 1 to 1, and a width of 0 to -1.
            fontMaterial.SetFloat(ShaderUtilities.ID_FaceDilate, face?.Get(UIField.Width)?.CastFloat(0).ToDilate() ?? (fill ? 0f : fontMaterial.GetFloat(ShaderUtilities.ID_FaceDilate)));
            fontMaterial.UpdateShadow(data.Get(UIField.Shadow), fill);
        }
        /// <summary>
        /// Returns at once when the font already holds every character. Otherwise it posts the
        /// addition to the current synchronization context, which must not be null, and waits for
        /// that callback. The awaiting code goes on whatever TryAddCharacters returns.
        /// </summary>
        internal static async Task AddMissingCharacters(this TMP_FontAsset font, string textContent)
        {
            if (font.HasCharacters(textContent, out var missingCharacters))
                return;
            var tcs = new TaskCompletionSource<bool>();
            System.Threading.SynchronizationContext.Current.Post(async _ =>
            {
                await Task.Delay(1);
                tcs.SetResult(font.TryAddCharacters(missingCharacters));
            }, null);
            await tcs.Task;
        }
        /// <summary>
        /// A transparent underlay color means the shadow is off. With no Shadow data, filling makes
        /// the shadow transparent, and a non-filling update leaves a shadow that is already
        /// transparent unchanged. Otherwise the color, dilate, offset and softness are set, each
        /// falling back to half-transparent black, 0, (0.5, -0.5) and 0 when filling, or to the
        /// material's current value.
        /// </summary>
        static void UpdateShadow(this Material mat, object shadow, bool fill)
        {
            var underlayColor = mat.GetColor(ShaderUtilities.ID_UnderlayColor);
            if (shadow == null)
            {
                if (fill)
                {
                    mat.SetColor(ShaderUtilities.ID_UnderlayColor, new Color(0, 0, 0, 0));
                    return;
                }
                else
                {
                    if (underlayColor.a == 0f) return;
                }
            }
            mat.SetColor(ShaderUtilities.ID_UnderlayColor, (shadow?.Get(UIField.Color)).CastString().ToColor(fill ? new Color(0, 0, 0, 0.5f) : underlayColor));
            mat.SetFloat(ShaderUtilities.ID_UnderlayDilate, shadow?.Get(UIField.Width)?.CastFloat(0).ToDilate() ?? (fill ? 0f : mat.GetFloat(ShaderUtilities.ID_UnderlayDilate)));
            var offset = ((shadow?.Get(UIField.Offset)).CastVector2(fill ? new Vector2(0.5f, -0.5f) : new Vector2(mat.GetFloat(ShaderUtilities.ID_UnderlayOffsetX), mat.GetFloat(ShaderUtilities.ID_UnderlayOffsetY))));
            mat.SetFloat(ShaderUtilities.ID_UnderlayOffsetX, offset.x);
            mat.SetFloat(ShaderUtilities.ID_UnderlayOffsetY, offset.y);
            mat.SetFloat(ShaderUtilities.ID_UnderlaySoftness, ((float)(shadow?.Get(UIField.Softness)).CastFloat(fill ? 0f : mat.GetFloat(ShaderUtilities.ID_UnderlaySoftness))));
        }
        /// <summary>
        /// Maps a 0..1 width to the shader's -1..1 dilate range; for example, 0.25 gives -0.5.
        /// </summary>
        static float ToDilate(this float width)
        {
            return width * 2f - 1;
        }
        /// <summary>
        /// Inverse of ToDilate: a dilate of -0.5 gives a width of 0.25.
        /// </summary>
        internal static float ToWidth(this float dilate)
        {
            return (dilate + 1) / 2f;
        }
        static TextOverflowModes ToOverflowMode(this bool over)
        {
            return over ? TextOverflowModes.Overflow : TextOverflowModes.Truncate;
        }
        /// <summary>
        /// Legacy Text counterpart with the same fill rules, but with an integer font size and no
        /// gradient, auto sizing, outline or shadow.
        /// </summary>
        public static void UpdateText(this Text text, object data, bool fill = true)
        {
            text.text = data.Get(UIField.Text).CastString(fill ? "" : text.text);
            text.color = data.Get(UIField.Color).CastString().ToColor(fill ? new Color(1f, 1f, 0.47451f) : text.color);
            text.fontSize = data.Get(UIField.FontSize).CastInt(fill ? 40 : text.fontSize);
            text.supportRichText = data.Get(UIField.RichText).CastBool(!fill && text.supportRichText);
            text.alignment = (data.Get(UIField.Alignment).CastKeyword()?.Name).ToTextAnchor(fill ? TextAnchor.MiddleCenter : text.alignment);
            text.raycastTarget = data.Get(UIField.RaycastTarget).CastBool(!fill && text.raycastTarget);

            var overflow = data.Get(UIField.Overflow).CastVector();
            // A true first flag lets text run past the width instead of wrapping; a true second
            // flag lets it run past the height instead of truncating.
            text.horizontalOverflow = overflow?.nth(0, null)?.CastBool(false).ToHorizontalWrapMode() ?? (fill ? HorizontalWrapMode.Overflow : text.horizontalOverflow);
            text.verticalOverflow = overflow?.nth(1, null)?.CastBool(false).ToVerticalWrapMode() ?? (fill ? VerticalWrapMode.Overflow : text.verticalOverflow);
        }
        static HorizontalWrapMode ToHorizontalWrapMode(this bool over)
        {
            return over ? HorizontalWrapMode.Overflow : HorizontalWrapMode.Wrap;
        }
        static VerticalWrapMode ToVerticalWrapMode(this bool over)
        {
            return over ? VerticalWrapMode.Overflow : VerticalWrapMode.Truncate;
        }
    }
}
