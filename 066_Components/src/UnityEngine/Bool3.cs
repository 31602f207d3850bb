namespace UnityEngine
{
    /// <summary>
    /// One flag per axis, serialized like a Vector3.
    /// </summary>
    [System.Serializable]
    public struct Bool3
    {
        public bool x;
        public bool y;
        public bool z;

        public Bool3(bool x, bool y, bool z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
