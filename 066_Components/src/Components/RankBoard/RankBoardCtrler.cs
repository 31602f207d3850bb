using System.Collections.Generic;
using System.Threading.Tasks;
using Components.ServerEvent;
using Components.Share;
using Nornerio.CoreData.Events.Extends;

namespace Components.RankBoard
{
    /// <summary>
    /// Rank board helper of the global scene: turns rank-board server events into queued event
    /// views and opens one board by its id.
    /// </summary>
    public class RankBoardCtrler : SubCtrler
    {
        public ShareScreenShotCtrler ShareScreenShotCtrler;

        /// <summary>
        /// A null event (not a rank-board event) gives no task; otherwise one event view, whose
        /// button opens the board.
        /// </summary>
        public async Task<List<QueueTask>> HandleRankBoardEvent(ServerRankBoardEventData data)
        {
            var tasks = new List<QueueTask>();
            if (data == null) return tasks;
            var info = await RankBoardComm.GetRankBoardInfo(data.rankId);
            tasks.Add(new QueueTask(new RankEventViewModel
            {
                type = data.Type,
                rankName = data.rankName,
                rankKey = data.rankKey,
                rank = (int) data.rank,
                lastRank = (int) data.lastRank,
                score = data.score,
                rankSize = (int) data.totalUsers,
                info = info,
                startTime = info.startTime,
                endTime = info.endTime,
                matchQuota = info.matchQuota,
                effectLevel = (int) info.effectLevel,
                userName = App.database.CurrentUsername,
                onClick = () => ShowRankBoardPIP(data.rankId),
            }));
            return tasks;
        }

        /// <summary>
        /// Loads the board's info and top ranks, then shows it until its close button is pressed.
        /// </summary>
        public async void ShowRankBoardPIP(string rankId)
        {
            var data = new RankBoardData
            {
                info = await RankBoardComm.GetRankBoardInfo(rankId),
                board = await RankBoardComm.GetRankBoard(rankId),
            };
            var model = new Match3DBoardViewModel {isShow = true, currentRank = new MatchViewModel {rawData = data}};
            model.onClose = () =>
            {
                model.isShow = false;
                PushToViewNoBlocking(model);
            };
            await PushToViewNoBlocking(model);
        }
    }
}
