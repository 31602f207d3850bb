// Stand-in for Unity's text rendering module types (namespace UnityEngine) that uGUI's Text uses: TextGenerator and TextGenerationSettings.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize, resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    // No glyphs are rasterised: characters advance by a fixed fraction of the font size, lines break at '\n' (and at the width when wrapping).
    public sealed class TextGenerator
    {
        readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public int lineCount => m_Lines.Count;
        public int vertexCount => m_Verts.Count;
        public int fontSizeUsedForBestFit { get; private set; }
        public IList<UILineInfo> lines => m_Lines;
        public IList<UICharInfo> characters => m_Chars;
        public IList<UIVertex> verts => m_Verts;

        static float Advance(TextGenerationSettings s) => s.fontSize * 0.6f;
        static float LineHeight(TextGenerationSettings s) => s.fontSize * (s.lineSpacing == 0 ? 1 : s.lineSpacing) * 1.15f;

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Lines.Clear(); m_Chars.Clear(); m_Verts.Clear();
            str ??= "";
            // The requested size is reported even when resizeTextForBestFit is set; Unity picks a
            // fitting size between resizeTextMinSize and resizeTextMaxSize.
            fontSizeUsedForBestFit = settings.fontSize;
            float adv = Advance(settings), lh = LineHeight(settings), x = 0, y = 0;
            bool wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap && settings.generationExtents.x > 0;
            m_Lines.Add(new UILineInfo { startCharIdx = 0, height = (int)lh, topY = 0 });
            var color = (Color32)settings.color;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                if (wrap && c != '\n' && x + adv > settings.generationExtents.x && x > 0)
                {
                    x = 0; y -= lh;
                    m_Lines.Add(new UILineInfo { startCharIdx = i, height = (int)lh, topY = y });
                }
                m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = c == '\n' ? 0 : adv });
                float w = c == '\n' ? 0 : adv;
                m_Verts.Add(new UIVertex { position = new Vector3(x, y - lh, 0), color = color, uv0 = new Vector4(0, 0, 0, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x, y, 0), color = color, uv0 = new Vector4(0, 1, 0, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x + w, y, 0), color = color, uv0 = new Vector4(1, 1, 0, 0) });
                m_Verts.Add(new UIVertex { position = new Vector3(x + w, y - lh, 0), color = color, uv0 = new Vector4(1, 0, 0, 0) });
                if (c == '\n')
                {
                    x = 0; y -= lh;
                    m_Lines.Add(new UILineInfo { startCharIdx = i + 1, height = (int)lh, topY = y });
                }
                else x += adv;
            }
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float max = 0;
            // Rich-text tags count as characters here, so "<b>ab</b>" at size 10 measures 9 × 6 =
            // 54, while Unity leaves tags out when richText is on.
            foreach (var line in (str ?? "").Split('\n')) max = Mathf.Max(max, line.Length * Advance(settings));
            return max;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            Populate(str, settings);
            return m_Lines.Count * LineHeight(settings);
        }

    }
}
