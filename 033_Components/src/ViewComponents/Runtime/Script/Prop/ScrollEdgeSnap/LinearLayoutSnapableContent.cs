/*
 * Reports the child count, inactive children included, as the line count, and one serialized
 * spacing for both axes.
 */
using UnityEngine;

namespace ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap
{
    public class LinearLayoutSnapableContent : MonoBehaviour, ISnapableContent
    {
        [SerializeField]
        private float spacing;
        
        public int GetLines(Direction direction)
        {
            return transform.childCount;
        }

        public float GetSpacing(Direction direction)
        {
            return spacing;
        }
    }
}
