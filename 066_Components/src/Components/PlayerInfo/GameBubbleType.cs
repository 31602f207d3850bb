namespace Components.PlayerInfo
{
    /// <summary>
    /// BuYao is 0, so it is the default bubble.
    /// </summary>
    public enum GameBubbleType
    {
        /// <summary>
        /// 不要
        /// </summary>
        BuYao = 0,

        /// <summary>
        /// 表情飘屏
        /// </summary>
        BaoPian = 1,
    }
}
