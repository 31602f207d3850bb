/*
 * Maps game events to the text keys used to look up voice clips. These are action types, the
 * draw-game call, win types (supplied by each subclass through WinTypeMap) and tile names, which
 * are built from the category text plus, for the three suits, the rank.
 */
using System.Collections.Generic;

namespace Mahjong
{
    public abstract class MahjongDialect
    {
        /// <summary>
        /// Expression-bodied, so every read builds a new dictionary; changes made to a returned
        /// instance are lost.
        /// </summary>
        public Dictionary<MahjongActionVocalType, string> ActionVocals => new Dictionary<MahjongActionVocalType, string>()
        {
            { MahjongActionVocalType.Eat, "吃"},
            { MahjongActionVocalType.Peng, "碰"},
            { MahjongActionVocalType.Gang, "杠"},
            { MahjongActionVocalType.Bu, "补张"},
            { MahjongActionVocalType.Hu, "胡"},
            { MahjongActionVocalType.Zimo, "自摸"}
        };

        internal string HuangZhuangVoiceDescription = "黄牌";

        protected Dictionary<TileCategory, string> TileCategoryDescription1 = new Dictionary<TileCategory, string>()
        {
            { TileCategory.Tong, "筒" },
            { TileCategory.Tiao, "条" },
            { TileCategory.Wan, "万" },
            { TileCategory.East, "东风" },
            { TileCategory.West, "西风" },
            { TileCategory.South, "南风" },
            { TileCategory.North, "北风" },
            { TileCategory.Zhong, "中" },
            { TileCategory.Fa, "发" },
            { TileCategory.Bai, "白" }
        };

        internal abstract Dictionary<string, string> WinTypeMap { get; }

        internal string GetTileDescription(Tile tile)
        {
            var category = tile.Category;
            string suffix = TileCategoryDescription1.TryGetValue(category, out var s) ? s : null;
            switch (category)
            {
                case TileCategory.Tong:
                case TileCategory.Tiao:
                case TileCategory.Wan:
                    // Suited tiles get the rank in front, e.g. SuitRank 3 of Wan gives "3"
                    // followed by the Wan text. Honor tiles return their map text unchanged, and
                    // categories absent from the map return null.
                    suffix = tile.SuitRank + suffix;
                    break;
            }

            return suffix;
        }

        internal string GetActionDescription(MahjongActionVocalType type) => ActionVocals[type];
    }
}
