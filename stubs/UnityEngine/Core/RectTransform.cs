// Stands in for UnityEngine.RectTransform (Unity engine): the Transform of UI objects. Its anchors, pivot, size and
// anchored position place it in its parent's rect; localPosition follows from them as in Unity.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }
        public delegate void ReapplyDrivenProperties(RectTransform driven);

        /// <summary>
        /// Nothing in this stub raises this event; Unity raises it when a layout driver has to
        /// reapply the properties it drives.
        /// </summary>
        public static event ReapplyDrivenProperties reapplyDrivenProperties;

        static readonly Vector2 half = new Vector2(0.5f, 0.5f);
        Vector2 anchored, min = half, max = half, size = new Vector2(100f, 100f), pivotPoint = half;
        float z;

        internal override Vector3 LocalPos
        {
            get
            {
                Vector2 p = AnchorReference() + anchored;
                return new Vector3(p.x, p.y, z);
            }
            set
            {
                anchored = (Vector2)value - AnchorReference();
                z = value.z;
            }
        }

        Vector2 ParentSize { get { RectTransform p = parentTr as RectTransform; return p != null ? p.rect.size : Vector2.zero; } }

        Vector2 AnchorReference()
        {
            RectTransform p = parentTr as RectTransform;
            if (p == null) return Vector2.zero;
            Rect r = p.rect;
            return r.min + Vector2.Scale(r.size, min + Vector2.Scale(max - min, pivotPoint));
        }

        public Rect rect
        {
            get
            {
                Vector2 s = Vector2.Scale(ParentSize, max - min) + size;
                return new Rect(-pivotPoint.x * s.x, -pivotPoint.y * s.y, s.x, s.y);
            }
        }

        public Vector2 anchoredPosition { get { return anchored; } set { anchored = value; hasChanged = true; } }
        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchored.x, anchored.y, z); }
            set { anchored = value; z = value.z; hasChanged = true; }
        }
        public Vector2 anchorMin { get { return min; } set { Rect before = rect; min = value; Changed(before); } }
        public Vector2 anchorMax { get { return max; } set { Rect before = rect; max = value; Changed(before); } }
        public Vector2 sizeDelta { get { return size; } set { Rect before = rect; size = value; Changed(before); } }
        public Vector2 pivot { get { return pivotPoint; } set { pivotPoint = value; hasChanged = true; } }

        public Vector2 offsetMin
        {
            get { return anchored - Vector2.Scale(size, pivotPoint); }
            set
            {
                Vector2 offset = value - offsetMin;
                Rect before = rect;
                size -= offset;
                anchored += Vector2.Scale(offset, Vector2.one - pivotPoint);
                Changed(before);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchored + Vector2.Scale(size, Vector2.one - pivotPoint); }
            set
            {
                Vector2 offset = value - offsetMax;
                Rect before = rect;
                size += offset;
                anchored += Vector2.Scale(offset, pivotPoint);
                Changed(before);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 s = sizeDelta;
            s[i] = size - ParentSize[i] * (max[i] - min[i]);
            sizeDelta = s;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            Rect before = rect;
            int i = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            min[i] = max[i] = end ? 1f : 0f;
            this.size[i] = size;
            anchored[i] = end ? -inset - size * (1f - pivotPoint[i]) : inset + size * pivotPoint[i];
            Changed(before);
        }

        void Changed(Rect before)
        {
            hasChanged = true;
            if (rect != before) Resized();
        }

        /// <summary>OnRectTransformDimensionsChange to this object and to the children stretched with it.</summary>
        void Resized()
        {
            Engine.SendTo(go, "OnRectTransformDimensionsChange", null);
            foreach (Transform child in children.ToArray())
            {
                RectTransform r = child as RectTransform;
                if (r != null && r.min != r.max) r.Resized();
            }
        }

        /// <summary>
        /// A null array or one shorter than four throws here; Unity logs an error instead and
        /// leaves the array unfilled.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        internal override void CopyPlacement(Transform from)
        {
            base.CopyPlacement(from);
            RectTransform r = from as RectTransform;
            if (r == null) return;
            anchored = r.anchored; z = r.z; min = r.min; max = r.max; size = r.size; pivotPoint = r.pivotPoint;
        }
    }
}
