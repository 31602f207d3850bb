namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 方块类型
    /// </summary>
    public enum PieceType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 白珍珠
        /// </summary>
        Pearl_White = 1,

        /// <summary>
        /// 粉珍珠
        /// </summary>
        Pearl_Powder = 2,

        /// <summary>
        /// 黄海星
        /// </summary>
        Starfish_Yellow = 3,

        /// <summary>
        /// 蓝贝壳
        /// </summary>
        Shell_Blue = 4,

        /// <summary>
        /// 绿贝壳
        /// </summary>
        Shell_Green = 5,

        /// <summary>
        /// 红海星
        /// </summary>
        Starfish_Red = 6
    }
}
