/*
 * Renders a Text whose string may hold <a ...>...</a> links and raises OnHyperClick when one is
 * clicked. OnPopulateMesh drives it: ProcessTag rewrites the text and rebuilds m_Hypers, the
 * generator lays out that rewritten string, the quads go into the VertexHelper, and
 * UpdateLinkHitboxRects turns each link's character span into rectangles. OnPointerClick maps the
 * pointer into local space and returns the first link whose rectangles contain it. Hit boxes are
 * only as current as the last mesh rebuild.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.UI
{
    [ExecuteInEditMode]
    public class HyperText : Text, IPointerClickHandler
    {
        public class OnHyperClickEvent : UnityEvent<Hyper> { }

        /// <summary>
        /// One parsed link: its tag attributes, its content, the inclusive span of that content in
        /// the rewritten string, and one local-space rectangle per text line it covers.
        /// </summary>
        public class Hyper
        {
            public Dictionary<string, string> Attributes;
            /// <summary>
            /// Index of the first content character in the string returned by ProcessTag, after the
            /// inserted color tag, not in the raw text.
            /// </summary>
            public int StartIndex;

            /// <summary>
            /// Index of the last content character, inclusive; for empty content it ends one below
            /// StartIndex.
            /// </summary>
            public int EndIndex;

            public string Content;
            public List<Rect> HitBoxes;

            /// <summary>
            /// True when any hit box holds the point, false with no hit boxes; the point must be in
            /// the same local space as the mesh vertices.
            /// </summary>
            public bool Contains(Vector2 uiPosition)
            {
                foreach (var hitBox in HitBoxes)
                {
                    if (hitBox.Contains(uiPosition)) return true;
                }

                return false;
            }
        }
        #region Public Fields
        public OnHyperClickEvent OnHyperClick = new OnHyperClickEvent();
        public Color HyperColor = Color.blue;
        #endregion Public Fields

        #region Private Fields
        /// <summary>
        /// Reused scratch quad, so the copy loops emit four vertices at a time without allocating.
        /// </summary>
        private readonly UIVertex[] m_TempVerts = new UIVertex[4];

        /// <summary>
        /// Cleared and refilled on every ProcessTag call, so links from earlier text are gone after
        /// each mesh rebuild.
        /// </summary>
        private List<Hyper> m_Hypers = new List<Hyper>();
        #endregion Private Fields

        private const string csColorTagBegin = "<color={0}>";
        private const string csColorTagEnd = "</color>";
        #region Protected Methods
        /// <summary>
        /// Follows Text's own mesh build but lays out ProcessTag's rewritten string, then computes
        /// link hit boxes from the finished vertices.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (font == null)
            {
                return;
            }

            // We don't care if we the font Texture changes while we are doing our Update.
            // The end result of cachedTextGenerator will be valid for this instance.
            // Otherwise we'll be unnecessarily invalidating ourselves as part of doing the Update.
            m_DisableFontTextureRebuiltCallback = true;

            Vector2 extents = rectTransform.rect.size;

            TextGenerationSettings settings = GetGenerationSettings(extents);
            // Rebuilds m_Hypers as a side effect; it must run before Populate so the generator's
            // character indices match the link spans.
            string processed = ProcessTag(text);
            cachedTextGenerator.Populate(processed, settings);

            Rect inputRect = rectTransform.rect;

            // get the text alignment anchor point for the text in local space
            Vector2 textAnchorPivot = GetTextAnchorPivot(alignment);
            Vector2 refPoint = Vector2.zero;
            // Example: a centered pivot (0.5, 0.5) on a rect from (-100,-20) to (100,20) gives
            // refPoint (0,0).
            refPoint.x = Mathf.Lerp(inputRect.xMin, inputRect.xMax, textAnchorPivot.x);
            refPoint.y = Mathf.Lerp(inputRect.yMin, inputRect.yMax, textAnchorPivot.y);

            // Determine fraction of pixel to offset text mesh.
            Vector2 roundingOffset = PixelAdjustPoint(refPoint) - refPoint;

            // Apply the offset to the vertices
            IList<UIVertex> verts = cachedTextGenerator.verts;
            float unitsPerPixel = 1 / pixelsPerUnit;
            //Last 4 verts are always a new line... (\n)
            int vertCount = verts.Count - 4;

            toFill.Clear();
            if (roundingOffset != Vector2.zero)
            {
                for (int i = 0; i < vertCount; ++i)
                {
                    // i & 3 cycles 0 to 3, so every fourth vertex completes a quad; positions are
                    // scaled from pixels to units before the offset is added.
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                    m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
            else
            {
                for (int i = 0; i < vertCount; ++i)
                {
                    int tempVertsIndex = i & 3;
                    m_TempVerts[tempVertsIndex] = verts[i];
                    m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                    if (tempVertsIndex == 3)
                        toFill.AddUIVertexQuad(m_TempVerts);
                }
            }
            // Read back from toFill so hit boxes use the same scaled, offset positions that are
            // drawn.
            var stream = new List<UIVertex>(vertCount);
            toFill.GetUIVertexStream(stream);
            UpdateLinkHitboxRects(stream);

            m_DisableFontTextureRebuiltCallback = false;
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Example: "ab&lt;a href=x&gt;cd&lt;/a&gt;" becomes "ab", the 15-character opening color
        /// tag, "cd" and the closing tag, giving StartIndex 17 and EndIndex 18. The lazy pattern
        /// ends each link at the first "&lt;/a&gt;".
        /// </summary>
        private string ProcessTag(string text)
        {
            m_Hypers.Clear();

            var sb = new System.Text.StringBuilder();

            int curPos = 0;
            const string regPattern = "<a(?<attrs>.*?)>(?<content>.*?)</a>";

            foreach (Match match in new Regex(regPattern).Matches(text))
            {
                var hyper = new Hyper
                    {
                        Attributes = new Dictionary<string, string>()
                    };
                // Keys are word characters or hyphens; values may be double-quoted, single-quoted
                // or bare. A repeated key keeps its last value.
                const string attrPattern = "(?<key>[\\w-]+)\\s*=\\s*(?:\"(?<value>[^\"]*)\"|'(?<value>[^']*)'|(?<value>[^\\s\"']+))";
                foreach (Match attr in Regex.Matches(match.Groups["attrs"].Value, attrPattern))
                {
                    hyper.Attributes[attr.Groups["key"].Value] = attr.Groups["value"].Value;
                }
                sb.Append(text.Substring(curPos, match.Index - curPos));
                sb.Append(string.Format(csColorTagBegin, "#0000ff"));
                hyper.StartIndex = sb.Length;
                hyper.Content = match.Groups["content"].Value;
                sb.Append(hyper.Content);
                hyper.EndIndex = sb.Length - 1;
                sb.Append(csColorTagEnd);
                curPos = match.Index + match.Length;
                m_Hypers.Add(hyper);
            }

            // Copies whatever follows the last link, or the whole text when there are no links.
            sb.Append(text.Substring(curPos));
            return sb.ToString();
        }
        /// <summary>
        /// Splits each link's span at line starts and takes the bounds of the vertices in each part
        /// as one hit box.
        /// </summary>
        private void UpdateLinkHitboxRects(List<UIVertex> uiVertices)
        {
            var lines = cachedTextGenerator.lines;
            var lineSpans = new List<int[]>();
            foreach (var hyper in m_Hypers)
            {
                //Clear out the old hitboxes and create a new list for storing new ones.
                hyper.HitBoxes = new List<Rect>();
                // Links with no content, or a mesh with no vertices, keep an empty list and can
                // never be hit.
                if (uiVertices.Count == 0 || string.IsNullOrEmpty(hyper.Content)) continue;
                //If this link doesn't span across multiple lines, only 1 hitbox will be calculated.

                lineSpans.Clear();
                lineSpans.Add(new[] { hyper.StartIndex, hyper.EndIndex });

                foreach (var line in lines)
                {
                    // 包含换行符，因此不需要开区间
                    if (line.startCharIdx - 1 > hyper.StartIndex && line.startCharIdx - 1 < hyper.EndIndex)
                    {
                        lineSpans[lineSpans.Count - 1][1] = line.startCharIdx - 1;
                        lineSpans.Add(new[] { line.startCharIdx, hyper.EndIndex });
                    }
                }

                for (int i = 0; i < lineSpans.Count; i++)
                {
                    // The Min clamps keep the first vertex and the loop end inside the stream when
                    // a span runs past the generated characters.
                    var startIdx = Mathf.Min(lineSpans[i][0] * 6, uiVertices.Count - 1);
                    var bounds = new Bounds(uiVertices[startIdx].position, Vector3.zero);
                    // Loop through each vertice and calculate the size of the bounding box.
                    // unity 一个字符由6个点组成
                    for (int v = startIdx; v < Mathf.Min(lineSpans[i][1] * 6 + 6, uiVertices.Count); v++)
                    {
                        bounds.Encapsulate(uiVertices[v].position);
                    }
                    hyper.HitBoxes.Add(new Rect(bounds.min.x, bounds.min.y, bounds.size.x, bounds.size.y));
                }
            }
        }

        /// <summary>
        /// Without a camera the screen position is used directly as a world point; with one, the
        /// pointer ray is intersected with the text's plane and null is returned if it misses.
        /// </summary>
        private Hyper GetLinkAtPointerPosition(Vector3 pointerPosition, Camera eventCamera)
        {
            if (eventCamera != null)
            {
                var localRay = eventCamera.ScreenPointToRay(pointerPosition);
                var localPlane = new Plane(-transform.forward, transform.position);
                if (!localPlane.Raycast(localRay, out var distance)) return null;

                pointerPosition = localRay.GetPoint(distance);
            }

            // Gives coordinates in the space of the hit boxes, which came from pixel positions
            // scaled by unitsPerPixel.
            var localPositionInHyperText = transform.InverseTransformPoint(pointerPosition);

            // Links are tested in text order, so overlapping boxes resolve to the earlier link.
            foreach (var hyper in m_Hypers)
            {
                if (hyper.Contains(localPositionInHyperText))
                    return hyper;
            }

            return null;
        }

        // link clicks are checked for in this method.
        public void OnPointerClick(PointerEventData eventData)
        {
            // pressEventCamera is null for overlay canvases, which selects the screen-point
            // branch.
            var pointerLink = GetLinkAtPointerPosition(eventData.position, eventData.pressEventCamera);
            if (pointerLink != null)
            {
                OnHyperClick.Invoke(pointerLink);
            }
        }
        #endregion Private Methods
    }
}
