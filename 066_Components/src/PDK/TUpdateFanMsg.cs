using GameBase;

namespace PDK
{
    // 番数信息
    [EventQueueMessage("", "game.pdk")]
    public struct TUpdateFanMsg
    {
        // fans [ 玩家数 ] [ 每个玩家的番数 ]
        // 某一玩家的番数为 
        // mult + bombFan + baoPai + (WinFan or FailFan)
        public SingleFan[][] fans;

        /// <summary>
        /// Per-player fan entry. For example mult 1, bombFan 2, baoPai 1 and gameFan 3 give 7 fans.
        /// </summary>
        public struct SingleFan{
            public int bombFan;         // 炸弹番数
            public int cardCount;       // 牌数
            public int seatIndex;      // 位置序号
            public int winSeatIndex;    // 赢了玩家的位置序号
            public int betNum;          // 下注数
            public int sumCardCount;    // 上次牌数
            public bool isBaoPai;           // 是否爆牌
            public bool isWin;               // 输赢
            public int gameFan;         // WinFan or FailFan
        }

    }
}
