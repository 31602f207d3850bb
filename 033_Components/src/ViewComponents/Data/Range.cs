/*
 * Serializable min and max pairs for floats and ints, editable in the Unity Inspector; no ordering
 * between Min and Max is enforced.
 */
using UnityEngine;

namespace ViewComponents.Data
{
    [System.Serializable]
    public struct FloatRange
    {
        public float Min, Max;

        public FloatRange(float min, float max)
        {
            Min = min;
            Max = max;
        }
    }

    [System.Serializable]
    public struct IntRange
    {
        public int Min, Max;

        public IntRange(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }
}
