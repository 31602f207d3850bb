// Stand-in for TextMeshPro's TMP_Text, TextMeshProUGUI, TextMeshPro and their enums and assets: text and style kept, sizes estimated (no glyph layout); also ShaderUtilities' property ids.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264, TopFlush = 272, TopGeoAligned = 288,
        Left = 513, Center = 514, Right = 516, Justified = 520, Flush = 528, CenterGeoAligned = 544,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032, BottomFlush = 1040, BottomGeoAligned = 1056,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052, BaselineJustified = 2056, BaselineFlush = 2064, BaselineGeoAligned = 2080,
        MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100, MidlineJustified = 4104, MidlineFlush = 4112, MidlineGeoAligned = 4128,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196, CaplineJustified = 8200, CaplineFlush = 8208, CaplineGeoAligned = 8224,
        Converted = 65535
    }

    [Flags]
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }

    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5, Linked = 6 }
    public enum ColorMode { Single, HorizontalGradient, VerticalGradient, FourCornersGradient }

    [Serializable]
    public struct VertexGradient
    {
        public Color topLeft, topRight, bottomLeft, bottomRight;
        public VertexGradient(Color color) { topLeft = topRight = bottomLeft = bottomRight = color; }
        public VertexGradient(Color color0, Color color1, Color color2, Color color3) { topLeft = color0; topRight = color1; bottomLeft = color2; bottomRight = color3; }
    }

    public abstract class TMP_Asset : ScriptableObject
    {
        public int hashCode;
        public Material material;
    }

    public class TMP_FontAsset : TMP_Asset
    {
        // Every character counts as present (no glyph tables), so none is ever missing or added.
        public bool HasCharacters(string text, out System.Collections.Generic.List<char> missingCharacters) { missingCharacters = new System.Collections.Generic.List<char>(); return true; }
        public bool TryAddCharacters(System.Collections.Generic.List<char> characters) => true;
    }

    public class TMP_SpriteAsset : TMP_Asset { }

    // Material property ids of the TextMeshPro shaders.
    public static class ShaderUtilities
    {
        public static readonly int ID_FaceDilate = Shader.PropertyToID("_FaceDilate");
        public static readonly int ID_UnderlayColor = Shader.PropertyToID("_UnderlayColor");
        public static readonly int ID_UnderlayDilate = Shader.PropertyToID("_UnderlayDilate");
        public static readonly int ID_UnderlayOffsetX = Shader.PropertyToID("_UnderlayOffsetX");
        public static readonly int ID_UnderlayOffsetY = Shader.PropertyToID("_UnderlayOffsetY");
        public static readonly int ID_UnderlaySoftness = Shader.PropertyToID("_UnderlaySoftness");
    }

    public class TMP_ColorGradient : ScriptableObject
    {
        public ColorMode colorMode = ColorMode.FourCornersGradient;
        public Color topLeft = Color.white, topRight = Color.white, bottomLeft = Color.white, bottomRight = Color.white;
    }

    public abstract class TMP_Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_text = string.Empty;
        public virtual string text
        {
            get => m_text;
            set
            {
                value ??= string.Empty;
                if (m_text == value) return;
                m_text = value;
                havePropertiesChanged = true;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
        /// <summary>
        /// The float goes through string.Format, so a bare {0} shows up to two decimals; TMP's own
        /// {0:2} form, where the digit is a decimal count, becomes a .NET custom format string here
        /// instead.
        /// </summary>
        public void SetText(string sourceText, float arg0) => text = string.Format(sourceText.Replace("{0}", "{0:0.##}"), arg0);
        public void SetText(string sourceText, float arg0, float arg1) => text = string.Format(sourceText, arg0, arg1);
        public void SetText(System.Text.StringBuilder sourceText) => text = sourceText.ToString();

        public TMP_FontAsset font { get; set; }
        public virtual Material fontSharedMaterial { get; set; }
        /// <summary>
        /// Reads and writes the shared material here, while TMP_Text's fontMaterial gives this
        /// object its own copy of the material, so edits made through it here reach every text that
        /// shares the material.
        /// </summary>
        public virtual Material fontMaterial { get => fontSharedMaterial; set => fontSharedMaterial = value; }
        public float fontSize { get; set; } = 36;
        public float fontSizeMin { get; set; } = 18;
        public float fontSizeMax { get; set; } = 72;
        public bool enableAutoSizing { get; set; }
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
        public bool richText { get; set; } = true;
        public bool enableWordWrapping { get; set; } = true;
        public TextOverflowModes overflowMode { get; set; }
        public float characterSpacing { get; set; }
        public float characterWidthAdjustment { get; set; }
        public float lineSpacingAdjustment { get; set; }
        public float wordSpacing { get; set; }
        public float lineSpacing { get; set; }
        public float paragraphSpacing { get; set; }
        public Vector4 margin { get; set; }
        public bool enableVertexGradient { get; set; }
        public VertexGradient colorGradient { get; set; } = new VertexGradient(Color.white);
        public TMP_ColorGradient colorGradientPreset { get; set; }
        public Color32 outlineColor { get; set; } = new Color32(0, 0, 0, 255);
        public float outlineWidth { get; set; }
        public bool havePropertiesChanged { get; set; }
        /// <summary>
        /// Always an empty mesh here, as no glyph geometry is ever built.
        /// </summary>
        public Mesh mesh { get; } = new Mesh();
        public float alpha { get => color.a; set { var c = color; c.a = value; color = c; } }

        // Sizes are estimated from the plain characters and the font size.
        string Plain => richText ? System.Text.RegularExpressions.Regex.Replace(m_text, "<[^>]+>", "") : m_text;
        /// <summary>
        /// Real TextMeshPro measures glyphs, wraps to the rect and applies margins and styles; here
        /// width is the longest line's length times (0.55 × fontSize + characterSpacing × fontSize
        /// / 100), so "Hello" at size 36 gives 5 × 19.8 = 99, and height is lines × fontSize × (1.2
        /// + lineSpacing / 100), so one line at 36 gives 43.2.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (var line in Plain.Split('\n')) max = Mathf.Max(max, line.Length * (fontSize * 0.55f + characterSpacing * fontSize / 100f));
                return max;
            }
        }
        public virtual float preferredHeight => Plain.Split('\n').Length * fontSize * (1.2f + lineSpacing / 100f);
        public Vector2 GetPreferredValues() => new Vector2(preferredWidth, preferredHeight);
        public Vector2 GetPreferredValues(string text)
        {
            var old = m_text;
            m_text = text ?? "";
            var v = GetPreferredValues();
            m_text = old;
            return v;
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;
    }

    public class TextMeshProUGUI : TMP_Text { }

    // The 3D text: the same text component without a canvas.
    public class TextMeshPro : TMP_Text
    {
        public Renderer renderer => GetComponent<Renderer>();
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
    }
}
