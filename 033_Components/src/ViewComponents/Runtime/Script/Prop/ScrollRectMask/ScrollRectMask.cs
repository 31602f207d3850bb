/*
 * Shows or hides IMaskObject children by whether each lies wholly inside the scroll viewport,
 * inset by padding, in world space. Setup collects the children and runs a first pass; after that,
 * every scroll change recomputes the bounds and sets each child's visibility, while listening is
 * tied to OnEnable and OnDisable. An axis the ScrollRect does not scroll is made unbounded, so
 * only the scrolling axis can hide a child.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace ViewComponents.Runtime.Script.Prop.ScrollRectMask
{
    public class ScrollRectMask : MonoBehaviour
    {
        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private RectOffset padding;
        /// <summary>
        /// Null until Setup runs; until then, scroll changes do nothing.
        /// </summary>
        private IMaskObject[] maskObjects;
        /// <summary>
        /// Recomputed on every update; because it is serialized, the Inspector shows the last
        /// bounds.
        /// </summary>
        [SerializeField] private Rect worldRect;
        [SerializeField] private bool debugShowBorder;

        private void OnScrollChanged(Vector2 pos)
        {
            UpdateMaskVisible();
        }

        private void UpdateSelfRect()
        {
            worldRect = scrollRect.viewport
                .GetRectInWorld(ExpandRect(scrollRect.viewport.rect, padding));

            if (!scrollRect.horizontal)
            {
                // MinValue to MaxValue makes the width overflow to infinity, which OnDrawGizmos
                // uses to spot an unbounded axis.
                worldRect.xMin = float.MinValue;
                worldRect.xMax = float.MaxValue;
            }

            if (!scrollRect.vertical)
            {
                worldRect.yMin = float.MinValue;
                worldRect.yMax = float.MaxValue;
            }
        }

        private void UpdateMaskVisible()
        {
            if (maskObjects == null)
            {
                return;
            }

            UpdateSelfRect();
            foreach (var maskObject in maskObjects)
            {
                maskObject.SetVisible(Contains(worldRect, maskObject.GetRect()));
            }
        }


        private bool Contains(in Rect a, in Rect b)
        {
            // Strict comparisons: a child that touches or crosses any edge counts as outside and
            // is hidden.
            return a.xMin < b.xMin && a.xMax > b.xMax && a.yMin < b.yMin && a.yMax > b.yMax;
        }


        private void OnEnable()
        {
            scrollRect.onValueChanged.AddListener(OnScrollChanged);
        }

        private void OnDisable()
        {
            scrollRect.onValueChanged.RemoveListener(OnScrollChanged);
        }

        [ContextMenu("setup")]
        public void Setup()
        {
            maskObjects = GetComponentsInChildren<IMaskObject>();
            UpdateMaskVisible();
        }

        private void OnDrawGizmos()
        {
            if (debugShowBorder)
            {
                Gizmos.color = Color.red;
                var offset = transform.position;
                // 绘制孩子
                foreach (var by in maskObjects)
                {
                    var rect = by.GetRect();
                    Gizmos.DrawWireCube(
                        AppendZ(rect.center, offset.z),
                        AppendZ(rect.size, 1));
                }

                // 绘制maskrect
                var size = worldRect.size;
                var infx = float.IsInfinity(size.x);
                var infy = float.IsInfinity(size.y);
                if (infx && infy)
                {
                    return;
                }
                else if (!infx && !infy)
                {
                    var center = worldRect.center;
                    Gizmos.DrawWireCube(
                        AppendZ(center, offset.z),
                        AppendZ(worldRect.size, 1));
                    return;
                }

                // Exactly one axis is unbounded here, so only the two edges of the bounded axis
                // are drawn.
                var paddedViewport = scrollRect.viewport
                    .GetRectInWorld(ExpandRect(scrollRect.viewport.rect, padding));
                if (infx)
                {
                    // An unbounded x means vertical scrolling, so lines are drawn along the bottom
                    // and top edges.
                    Gizmos.DrawLine(new Vector3(paddedViewport.xMin, paddedViewport.yMin, offset.z),
                        new Vector3(paddedViewport.xMax, paddedViewport.yMin, offset.z));
                    Gizmos.DrawLine(new Vector3(paddedViewport.xMin, paddedViewport.yMax, offset.z),
                        new Vector3(paddedViewport.xMax, paddedViewport.yMax, offset.z));
                }
                else
                {
                    // An unbounded y means horizontal scrolling, so lines are drawn along the left
                    // and right edges.
                    Gizmos.DrawLine(new Vector3(paddedViewport.xMin, paddedViewport.yMin, offset.z),
                        new Vector3(paddedViewport.xMin, paddedViewport.yMax, offset.z));
                    Gizmos.DrawLine(new Vector3(paddedViewport.xMax, paddedViewport.yMin, offset.z),
                        new Vector3(paddedViewport.xMax, paddedViewport.yMax, offset.z));
                }
            }
        }

        private Vector3 AppendZ(in Vector2 vec, float z)
        {
            return new Vector3(vec.x, vec.y, z);
        }

        private Rect ExpandRect(in Rect origin, RectOffset padding)
        {
            // Positive padding moves each edge inward: the rect (0,0,100,100) with left 10, right
            // 5, bottom 2 and top 3 becomes (10,2,85,95).
            return new Rect(origin.x + padding.left,
                origin.y + padding.bottom,
                origin.width - padding.horizontal,
                origin.height - padding.vertical);
        }
    }
}
