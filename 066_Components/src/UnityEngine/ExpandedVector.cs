/*
 * Each helper builds a new vector from the input's components, so the input, a value type, is
 * never changed.
 */
namespace UnityEngine
{
    /// <summary>
    /// Per-component helpers for Vector2/Vector3 used by layouts and animations.
    /// </summary>
    public static class ExpandedVector
    {
        /// <summary>
        /// Component-wise product, e.g. (1,2,3).Mul(2,0,1) = (2,0,3).
        /// </summary>
        public static Vector3 Mul(this Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        /// <summary>
        /// Swaps y and z, so (1, 2, 3) becomes (1, 3, 2).
        /// </summary>
        public static Vector3 SwitchYZ(this Vector3 v)
        {
            return new Vector3(v.x, v.z, v.y);
        }

        public static Vector3 WithNewX(this Vector3 v, float x)
        {
            return new Vector3(x, v.y, v.z);
        }

        public static Vector3 WithNewY(this Vector3 v, float y)
        {
            return new Vector3(v.x, y, v.z);
        }

        public static Vector3 WithNewZ(this Vector3 v, float z)
        {
            return new Vector3(v.x, v.y, z);
        }

        public static Vector2 WithNewX(this Vector2 v, float x)
        {
            return new Vector2(x, v.y);
        }

        /// <summary>
        /// Only x is scaled, so (2, 3).WithMulX(4) gives (8, 3); WithMulY does the same for y.
        /// </summary>
        public static Vector2 WithMulX(this Vector2 v, float x)
        {
            return new Vector2(v.x * x, v.y);
        }

        public static Vector2 WithMulY(this Vector2 v, float y)
        {
            return new Vector2(v.x, v.y * y);
        }

        /// <summary>
        /// True only when both components pass Mathf.Approximately, which allows for float
        /// rounding.
        /// </summary>
        public static bool Approximately(this Vector2 a, Vector2 b)
        {
            return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y);
        }

        /// <summary>
        /// Adds to x only, so (1, 2, 3).AddX(2) gives (3, 2, 3).
        /// </summary>
        public static Vector3 AddX(this Vector3 v, float x)
        {
            return new Vector3(v.x + x, v.y, v.z);
        }

        /// <summary>
        /// Drops z; ToVector3 below needs z given back explicitly.
        /// </summary>
        public static Vector2 ToVector2(this Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static Vector3 ToVector3(this Vector2 v, float z)
        {
            return new Vector3(v.x, v.y, z);
        }
    }
}
