using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Layout
{
#if UNITY_EDITOR
    using UnityEditor;

    [CustomEditor(typeof(RadialLayout))]
    public class RadialLayoutEditor : Editor
    {
        public override void OnInspectorGUI()
        {
            EditorGUILayout.BeginVertical();
            EditorGUI.BeginChangeCheck();
            DrawDefaultInspector();

            if (EditorGUI.EndChangeCheck())
            {
                RadialLayout obj = (RadialLayout)target;
                obj.Layout();
            }
            EditorGUILayout.EndVertical();
        }

    }
#endif

    [AddComponentMenu("Layout/Radial Layout")]
    public class RadialLayout : LayoutGroup
    {

        [Tooltip("是否自动布局。关闭后需要主动调用刷新接口才能刷新布局。")]
        [SerializeField] bool AutoLayout = true;
        [SerializeField] float MaxUsingAngle = 360;
        public float fDistance;
        [SerializeField, Range(0, 360)] float StartAngle;

        [Range(0, 2f)]
        [SerializeField] float m_childScale = 1;
        public SymmetryType Symmetry;

        private List<RectTransform> m_trackChildren = new List<RectTransform>();

        protected override void OnEnable()
        {
            base.OnEnable();
            RefreshChildren();
            CalculateRadial();
        }

        public override void SetLayoutHorizontal()
        {
            if (AutoLayout)
            {
                CalculateRadial();
            }
        }

        public override void SetLayoutVertical()
        {
            if (AutoLayout)
            {
                CalculateRadial();
            }
        }

        public override void CalculateLayoutInputVertical()
        {
            RefreshChildren();
        }

        public override void CalculateLayoutInputHorizontal()
        {
            RefreshChildren();
        }

        //动态调整缩放值
        public float ChildScale
        {
            get { return m_childScale; }
            set
            {
                m_childScale = value;
                CalculateRadial();
            }
        }

        public void Layout()
        {
            CalculateRadial();
        }

        public Action<int, Transform, Vector3> SetScaleHandler;

        private void SetScale(int index, Transform tf, Vector3 scale)
        {
            if (SetScaleHandler != null)
            {
                SetScaleHandler(index, tf, scale);
            }
            else
            {
                tf.localScale = scale;
            }
        }
        //布局子节点
        void CalculateRadial()
        {
            List<RectTransform> children = getTrackChildren();
            int childCount = children.Count; ;

            m_Tracker.Clear();
            if (childCount == 0)
            {
                return;
            }

            float fOffsetAngle = MaxUsingAngle / (childCount + 1);
            float fAngle = calcStartAngle(this.Symmetry, fOffsetAngle);

            for (int i = 0; i < childCount; i++)
            {
                RectTransform tf = children[i];

                float fChildAngle = fAngle + fOffsetAngle * i;
                m_Tracker.Add(this, tf, DrivenTransformProperties.AnchoredPosition | DrivenTransformProperties.Scale | DrivenTransformProperties.Anchors | DrivenTransformProperties.Pivot);

                Vector3 pos = new Vector3(Mathf.Cos(fChildAngle * Mathf.Deg2Rad), Mathf.Sin(fChildAngle * Mathf.Deg2Rad), 0) * fDistance;
                var basePivot = getBasePivot();
                Vector2 pivot = new Vector2(.5f - pos.x / tf.sizeDelta.x, .5f - pos.y / tf.sizeDelta.y);
                tf.pivot = pivot;
                tf.anchoredPosition = Vector2.zero;
                tf.anchorMin = tf.anchorMax = basePivot;
                SetScale(i, tf, Vector3.one * ChildScale);
            }
        }

        private float calcStartAngle(SymmetryType symmetry, float offsetAngle)
        {
            if (symmetry == SymmetryType.None)
            {
                return StartAngle;
            }

            float start = 0f;
            switch (symmetry)
            {
                case SymmetryType.Right:
                    start = 0;
                    break;
                case SymmetryType.Top:
                    start = 90;
                    break;
                case SymmetryType.Left:
                    start = 180;
                    break;
                case SymmetryType.Bottom:
                    start = 270;
                    break;
                default:
                    break;
            }
            return start - MaxUsingAngle / 2 + offsetAngle;
        }

        private Vector2 getBasePivot()
        {
            int childAlignment = (int)base.childAlignment;
            return new Vector2((childAlignment % 3) * 0.5f, 1 - (childAlignment / 3) * 0.5f);
        }

        public enum SymmetryType
        {
            Right,
            Top,
            Left,
            Bottom,
            None,
        }

        private List<RectTransform> getTrackChildren()
        {
            return m_trackChildren;
        }

        public void RefreshChildren()
        {
            m_trackChildren.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = rectTransform.GetChild(i) as RectTransform;
                if (child == null || !child.gameObject.activeInHierarchy)
                    continue;

                var ignoreLayout = child.GetComponent<ILayoutIgnorer>();
                if (ignoreLayout == null || !ignoreLayout.ignoreLayout)
                {
                    m_trackChildren.Add(child);
                }
            }
        }
    }
}
