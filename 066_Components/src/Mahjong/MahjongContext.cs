namespace Mahjong
{
    /// <summary>
    /// 游戏内对象上下文(例如 Tile)
    /// </summary>
    public class MahjongContext
    {
        /// <summary>
        /// Read by TileHighlightView to decide whether a tile shows the wild effect.
        /// </summary>
        public bool isLaizi;
    }
}
