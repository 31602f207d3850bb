/*
 * Extension helpers over rank board data: filter a RankDataTable's boards by the desktop or entry
 * display flag on their info, expose those flags, turn a Rank into a nullable position, and build
 * one integer sort key per board. The key packs three tiers into one number: failure first, then
 * status, then how well the board's game types and servers match the current session read from
 * App.database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.DataCenter;
using Nornerio.CoreData;
using Nornerio.CoreData.Games;

namespace Components.RankBoard
{
    public static class RankBoardDataExtension
    {
        /// <summary>
        /// Deferred LINQ filter: boards with null info are dropped, and the rest are kept when
        /// showOnDesktop is set.
        /// </summary>
        public static IEnumerable<RankBoardData> RanksShowingOnDesktop(this RankDataTable rankDataTable)
        {
            return rankDataTable.Values.Where(d =>
            {
                var info = d.info;
                if (info == null) return false;

                return info.IsShowingOnDesktop();
            });
        }

        public static IEnumerable<RankBoardData> RanksShowingOnEntry(this RankDataTable rankDataTable)
        {
            return rankDataTable.Values.Where(d =>
            {
                var info = d.info;
                if (info == null) return false;
                
                return info.IsShowingOnEntry();
            });
        }

        public static bool IsShowingOnDesktop(this RankBoardInfo data)
        {
            return data.showOnDesktop;
        }

        public static bool IsShowingOnEntry(this RankBoardInfo info)
        {
            return info.showOnEntry;
        }

        public static bool IsShowingStartFlag(this RankBoardInfo info)
        {
            return info.showStartFlag;
        }

        public static int? ActuallyRank(this Rank rank)
        {
            // A rank of 0 or below comes back as null, the same as a missing Rank, so callers only
            // see positions 1 and up.
            if (rank == null || rank.rank < 1) return null;
            return rank.rank;
        }

        private static int ToSortPriority(this RankBoardInfo info)
        {
            // Starts at 0 and drops by one for each match, so a board listing both the current
            // game type and the current scene's server yields -2; null lists count as no match.
            var p = 0;
            // 满足游戏类型的优先级最高
            if (info.tableGames?.Contains(App.database.ServerGameType) ?? false)
                p--;
            // 此场次
            if (info.tableServers?.Contains(App.database.NowUserScene.ServerGameName) ?? false)
                p--;
            return p;
        }

        private static int ToSortPriority(this RankStatus status)
        {
            switch (status)
            {
                case RankStatus.Matching:
                    return 0;
                case RankStatus.Waiting:
                    return 2;
                case RankStatus.StartFail:
                    return 4;
                case RankStatus.Over:
                    return 5;
                default:
                    return 3;
            }
        }

        public static int ToSortPriority(this RankBoardData rank)
        {
            // The weights keep the tiers apart: status adds at most 500 and the info term lies in
            // -2..0, so a failed board always scores above every unfailed one. For example, an
            // unfailed Waiting board matching both gives 0 + 200 - 2 = 198. Expects info to be
            // non-null.
            var priority = 
                (rank.HasFailed ? 1 : 0) * 10000 + 
                rank.info.rankStatus.ToSortPriority() * 100 + 
                rank.info.ToSortPriority()
                ;
            return priority;
        }
    }
}
