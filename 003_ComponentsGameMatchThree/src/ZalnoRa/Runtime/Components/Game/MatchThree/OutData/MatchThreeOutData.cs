/*
 * Progress data published by the level controller: scores before and after a removal cascade, how
 * many blocks and rounds were removed, and the remaining and total countdown times.
 */
using System;

namespace ZalnoRa.Runtime.Components.Game.MatchThree.OutData
{
    public class MatchThreeOutData
    {
        //上次分数
        public Int32 LastScore;

        //这次分数
        public Int32 NowScore;
        
        //消除总数
        public Int32 MatchCount;

        //消除连接数
        public Int32 MatchHits;

        //剩余时间
        public Int64 RemainTimeCount;

        //游戏时间
        public Int64 TotalTimeCount;
    }
}
