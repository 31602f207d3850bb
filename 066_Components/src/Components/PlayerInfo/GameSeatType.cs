/*
 * Table seat layouts numbered by position: Poker4 is 0, so inserting a member renumbers every one
 * after it.
 */
using Components.Config;
using Nornerio.Bamboo.Debug;

namespace Components.PlayerInfo
{
    [System.Serializable]
    public enum GameSeatType
    {
        // 4人桌
        Poker4,

        // 3人桌
        Poker3,

        // 麻将桌
        Mahjong,

        // 5人桌
        Poker5,
        Anticlockwise3,
    }
}
