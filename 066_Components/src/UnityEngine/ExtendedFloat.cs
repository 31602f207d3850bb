namespace UnityEngine
{
    public static class ExtendedFloat
    {
        /// <summary>
        /// Brings an angle into (-360, 360) and clamps it to [min, max], e.g. 370 with -360..360
        /// gives 10.
        /// </summary>
        public static float ClampAngle(float angle, float min, float max)
        {
            angle %= 360f;
            return Mathf.Clamp(angle, min, max);
        }
    }
}
