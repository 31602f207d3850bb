/*
 * One map cell's settings: a boundary flag, how its piece is chosen, and its floor background.
 */
using System;

namespace Components.Game.MatchThree.Config
{
    [Serializable]
    public class LevelMapUnitConfig
    {
        //是否超出地图边界
        public bool IsOutOfMapBoundary;
        public PieceConfig BlockPieceConfig;
        public BackgroundConfig FloorBackgroundConfig;
    }
}
