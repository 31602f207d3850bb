/*
 * Pins a RectTransform's anchors to a single point on a given rect, chosen by the configured side
 * or corner, and can also scale it by the rect's size. Because anchorMin and anchorMax are set
 * equal, the element keeps a fixed size relative to that point instead of stretching. The rect is
 * read in the parent's normalized anchor space.
 */
using System;
using Components.EditorExtension;
using UnityEngine;

namespace Components.Cam
{
    [RequireComponent(typeof(RectTransform))]
    public class TransformAnchorsAdapter : MonoBehaviour
    {
        [SerializeField]
        [ShowAs("对齐的方位")]
        private TransformAnchorPosition position;

        [SerializeField] 
        [ShowAs("是否随比例缩放")]
        private bool scalable;
        /// <summary>
        /// Fetched in Awake, and fetched again on demand if AdaptTransformAnchors runs first.
        /// </summary>
        private RectTransform _rectTransform;

        private void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
        }

        /// <summary>
        /// Up, for example, with rect x 0.1, y 0.2, width 0.8 and height 0.6, gives the anchor (0.1
        /// + 0.4, 0.2 + 0.6) = (0.5, 0.8). Each other case picks the matching centre, edge midpoint
        /// or corner in the same way.
        /// </summary>
        public void AdaptTransformAnchors(Rect rect)
        {
            // Covers calls made before Awake has run on this object, such as while it is inactive.
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }

            switch (position)
            {
                case TransformAnchorPosition.Middle:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width * .5f), rect.y + (rect.height * .5f));
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width * .5f), rect.y + (rect.height * .5f));
                    break;
                case TransformAnchorPosition.Up:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width * .5f), rect.y + (rect.height));
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width * .5f), rect.y + (rect.height));
                    break;
                case TransformAnchorPosition.Left:
                    _rectTransform.anchorMin = new Vector2(rect.x, rect.y + (rect.height * .5f));
                    _rectTransform.anchorMax = new Vector2(rect.x, rect.y + (rect.height * .5f));
                    break;
                case TransformAnchorPosition.Down:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width * .5f), rect.y);
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width * .5f), rect.y);
                    break;
                case TransformAnchorPosition.Right:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width), rect.y + (rect.height * .5f));
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width), rect.y + (rect.height * .5f));
                    break;
                case TransformAnchorPosition.UpLeft:
                    _rectTransform.anchorMin = new Vector2(rect.x, rect.y + (rect.height));
                    _rectTransform.anchorMax = new Vector2(rect.x, rect.y + (rect.height));
                    break;
                case TransformAnchorPosition.UpRight:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width), rect.y + (rect.height));
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width), rect.y + (rect.height));
                    break;
                case TransformAnchorPosition.DownLeft:
                    _rectTransform.anchorMin = new Vector2(rect.x, rect.y);
                    _rectTransform.anchorMax = new Vector2(rect.x, rect.y);
                    break;
                case TransformAnchorPosition.DownRight:
                    _rectTransform.anchorMin = new Vector2(rect.x + (rect.width), rect.y);
                    _rectTransform.anchorMax = new Vector2(rect.x + (rect.width), rect.y);
                    break;
                default:
                    // An enum value with no case here throws instead of leaving the anchors
                    // unchanged.
                    throw new ArgumentOutOfRangeException();
            }

            // Scale becomes the rect's width and height, so a rect of 0.8 by 0.6 scales by 0.8 and
            // 0.6. The two-argument Vector3 constructor sets z to 0.
            if (scalable)
                _rectTransform.localScale = new Vector3(rect.width, rect.height);
        }
    }
}
