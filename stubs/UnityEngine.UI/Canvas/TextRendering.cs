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

    // No glyphs are laid out: sizes are estimated from the character count and font size.
    public sealed class TextGenerator
    {
        public int characterCount { get; private set; }
        public int lineCount { get; private set; }
        public int fontSizeUsedForBestFit { get; private set; }
        public IList<UIVertex> verts => new List<UIVertex>();

        public bool Populate(string str, TextGenerationSettings settings)
        {
            characterCount = str?.Length ?? 0;
            lineCount = str == null ? 0 : str.Split('\n').Length;
            fontSizeUsedForBestFit = settings.fontSize;
            return true;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float max = 0;
            foreach (var line in (str ?? "").Split('\n')) max = Mathf.Max(max, line.Length * settings.fontSize * 0.6f);
            return max;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings) =>
            (str ?? "").Split('\n').Length * settings.fontSize * (settings.lineSpacing == 0 ? 1 : settings.lineSpacing) * 1.15f;

        public void Invalidate() { }
    }
}
