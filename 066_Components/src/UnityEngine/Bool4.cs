namespace UnityEngine
{
    /// <summary>
    /// One flag per axis plus a fourth (w), serialized like a Vector4.
    /// </summary>
    [System.Serializable]
    public struct Bool4
    {
        public bool x;
        public bool y;
        public bool z;
        public bool w;
    }
}
