/*
 * On Awake, when the screen needs fitting, shifts an edge-anchored element's anchored x position
 * inward by the safe-area margin on its side. Elements anchored to neither edge stay where they
 * are.
 */
using UnityEngine;

namespace ScreenFit
{
    public class ScreenFitShowSideEdgeItem : MonoBehaviour
    {
        public enum AlignType
        {
            None,
            Left,
            Right
        }
        
        private void Awake () {
            FitNotRectScreen();
        }

        private void FitNotRectScreen()
        {
            if (!ScreenFitManager.IsNeedFitScreen()) return;

            RectTransform rectTransform = GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                MoveAnchorPosX(rectTransform);
            }
        }

        private void MoveAnchorPosX(RectTransform trans)
        {
            Vector2 anchorPoint = trans.anchoredPosition;
            AlignType type = GetAlignType(trans.anchorMin.x, trans.anchorMax.x);
            switch (type)
            {
                case AlignType.Left:
                    // Left-anchored items move right by the left margin, for example by 120
                    // pixels.
                    trans.anchoredPosition = new Vector2 (anchorPoint.x + ScreenFitManager.SafeArea.xMin, anchorPoint.y);
                    break;
                case AlignType.Right:
                    // Right-anchored items move left by the gap between the safe area's right edge
                    // and the screen edge.
                    trans.anchoredPosition = new Vector2 (anchorPoint.x - (Screen.width - ScreenFitManager.SafeArea.xMax), anchorPoint.y);
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Both anchors at x 0 mean left and both at 1 mean right; stretched or centred anchors
        /// give None. Approximately allows for float error.
        /// </summary>
        private AlignType GetAlignType (float minVecX,float maxVecX) {
            if (Mathf.Approximately (minVecX, 0) && Mathf.Approximately (maxVecX, 0)) {
                return AlignType.Left;
            } else if (Mathf.Approximately (minVecX, 1f) && Mathf.Approximately (maxVecX, 1f)) {
                return AlignType.Right;
            } else {
                return AlignType.None;
            }
        }

    }
}
