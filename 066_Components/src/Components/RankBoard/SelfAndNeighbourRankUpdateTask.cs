/*
 * Refreshes the player's own rank and then the rank next to it as one task. Run awaits the
 * own-rank sync before the neighbour fetch, because the neighbour index is taken from
 * rankBoardData.myRank.
 */
using System;
using System.Threading.Tasks;
using Components.DataCenter;

namespace Components.RankBoard
{
    public class SelfAndNeighbourRankUpdateTask : IDatabaseUpdateTask
    {
        private IDatabaseUpdateTask myRankUpdateTask;
        private IDatabaseUpdateTask neighbourRankUpdateTask;

        public SelfAndNeighbourRankUpdateTask(RankBoardData rankBoardData, DataBaseUpdater dataBaseUpdater, string rankId, TimeSpan minTriggerDuration)
        {
            myRankUpdateTask = new UpdateWithConditionTask(
                taskCreator: () => dataBaseUpdater.SyncMyRank(rankId),
                conditionDelegate: () =>
                {
                    DateTime now = DateTime.Now;
                    // This is null when myRank is null, which makes the condition false. Otherwise
                    // the sync runs only once minTriggerDuration has passed since snapshotAt.
                    DateTime? snapshotTime = rankBoardData.myRank?.snapshotAt + minTriggerDuration;
                    return snapshotTime != null && now > snapshotTime;
                }
            );
            
            neighbourRankUpdateTask = new UpdateWithMinDurationTask(
                taskCreator: () =>
                {
                    var rank = rankBoardData.myRank;
                    if (rank is null) return Task.CompletedTask;
                    
                    var r = rank.rank;
                    // Rank 1 asks for index 2, and any other rank r asks for r - 1; for example,
                    // rank 5 asks for 4.
                    return dataBaseUpdater.GetRankInfoOfIndex(rankId, r == 1 ? r + 1 : r -1);
                },
                minTriggerDuration: minTriggerDuration
            );
        }
        
        public async Task Run()
        {
            await myRankUpdateTask.Run();
            await neighbourRankUpdateTask.Run();
        }
    }
}
