/*
 * Plain data for one rank event: the rank change, board size, score, schedule, click action and
 * board info.
 */
using Nornerio.CoreData.Events;
using System;

namespace Components.RankBoard
{
    public class RankEventViewModel
    {
        public const int EffectTypeStrong = 10;

        public int effectLevel;
        /// <summary>
        /// Levels of 100 or above map to Default3D, levels from 10 up map to Strong, and anything
        /// lower maps to Default; 50 gives Strong.
        /// </summary>
        public RankEventEffectType EffectType => effectLevel >= 100 ? RankEventEffectType.Default3D :
            (effectLevel >= EffectTypeStrong
                ? RankEventEffectType.Strong
                : RankEventEffectType.Default);

        public ServerEventType type;

        public string rankName;

        public string message;

        public string btnName;

        public int? lastRank;
        public int? rank;
        public int rankSize;
        public long score;

        public string rankKey;

        public RankType rankType;
        public long startTime;
        public long endTime;
        public long matchQuota;

        public string userName;
        
        public Action onClick;
        
        public RankBoardInfo info;
    }
}
