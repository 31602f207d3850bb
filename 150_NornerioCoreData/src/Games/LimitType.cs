/*
 * Kinds of level limit, keyed "game/level" for the game level and "honor/level" for the player
 * level; Unknown (0) has no key.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Games
{
    public enum LimitType
    {
        [UnknownField]
        Unknown = 0,

        /// <summary>游戏等级</summary>
        [CommField("game/level")]
        GameLevel = 1,

        /// <summary>玩家等级</summary>
        [CommField("honor/level")]
        HonorLevel = 2,
    }
}
