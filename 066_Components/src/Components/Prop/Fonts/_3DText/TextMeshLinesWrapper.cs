/*
 * Wraps plain text into lines for a TextMesh. SetTextMeshWithWrap runs content through AutoNewLine
 * when a positive per-line limit is set, writes the result to the TextMesh and records the line
 * count in Lines. AutoNewLine keeps the existing line breaks and cuts each non-empty segment into
 * chunks of equal or near-equal length.
 */
using System.Text;
using System.Text.RegularExpressions;
using Components.EditorExtension;
using UnityEngine;

namespace Components.Prop.Fonts._3DText
{
    [RequireComponent(typeof(TextMesh))]
    public class TextMeshLinesWrapper : MonoBehaviour
    {
        [SerializeField] private TextMesh TextMesh;
        [Header("超过每行最大字数时，换行字数平均显示，不支持富文本")]
        [SerializeField] [ShowAs("每行最大字数")] private int _maxCharPerLine = 0;
        [SerializeField] [ShowAs("尽可能平均分配每行字数")] private bool average = true;
        [Header("测试")]
        [SerializeField] private string _testContent;
        
        public int Lines { get; private set; }//总行数


        public void SetTextMeshWithWrap(string content)
        {
            // With no limit or empty content the text is set unwrapped and Lines is 0, even if the
            // content has line breaks.
            if (_maxCharPerLine <= 0 || string.IsNullOrEmpty(content))
            {
                TextMesh.text = content;
                this.Lines = 0;
                return;
            }
            var newContent = AutoNewLine(content, _maxCharPerLine, System.Environment.NewLine, average);
            TextMesh.text = newContent;
            // Counts lines on any break style, so a trailing break adds one empty line to the
            // count.
            this.Lines = Regex.Split(newContent, "\r\n|\r|\n").Length;
        }
        
        /// <summary>
        /// 自动添加换行
        /// </summary>
        /// <param name="maxCharPerLine">每行显示字数</param>
        /// <param name="average">尽可能平均分配每行字数记录</param>
        public static string AutoNewLine(string content, int maxCharPerLine, string newLineChars, bool average = true)
        {
            var builder = new StringBuilder();
            // Null or empty input returns before any splitting.
            if (string.IsNullOrEmpty(content)) return string.Empty;
            var contents = Regex.Split(content, "\r\n|\r|\n");
            foreach (var seg in contents)
            {
                // An empty segment from consecutive breaks appends one break, so blank lines are
                // kept.
                if (string.IsNullOrEmpty(seg))
                {
                    builder.Append(newLineChars);
                    continue;
                }
                //非空字符串
                if (builder.Length > 0)
                    builder.Append(newLineChars);
                // For example, 10 characters with a limit of 4 gives 3 chunks. With average,
                // round(10/3)=3 per chunk gives 3, 3, 4; without it the chunks are 4, 4, 2. The
                // last chunk always takes the remainder.
                var pageCount = Mathf.CeilToInt((float) seg.Length / maxCharPerLine);
                var wordCountPerLine = average ? Mathf.RoundToInt((float)seg.Length / pageCount) : maxCharPerLine;
                for (var p = 0; p < pageCount - 1; ++p)
                {
                    // AppendLine inserts Environment.NewLine, not newLineChars, between chunks of
                    // one segment.
                    builder.AppendLine(seg.Substring(p * wordCountPerLine, wordCountPerLine));
                }
                builder.Append(seg.Substring((pageCount - 1) * wordCountPerLine));
            }
            return builder.ToString();
        }
        
        [Cheers.ClickMe]
        void RunTest()
        {
            // Fetches the TextMesh first, so the test works even when the serialized reference is
            // unset.
            this.TextMesh = GetComponent<TextMesh>();
            this.SetTextMeshWithWrap(_testContent);
        }
    }
}
