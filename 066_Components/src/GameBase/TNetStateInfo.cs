namespace GameBase
{
    /// <summary>
    /// A connection state change and the text that explains it.
    /// </summary>
    public struct TNetStateInfo
    {
        public TNetState state;
        public string info;
    }
}
