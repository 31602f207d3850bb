using Cheers;
using ChinesePokerAI;
using Common.GameModel;
using Common.GameModel.GameResult;

namespace WELBENO
{
    public class WELBENORoomData : Common.PokerRoomData<WELBENORoomCharacter>
    {
        /// <summary>
        /// 队伍ID，以房间座一位为起始
        /// </summary>
        public int[] teamIDs;
        /// <summary>
        /// 累计各个座位的分数
        /// </summary>
        public int[] lastScores;
        /// <summary>
        /// 队伍比分结果
        /// </summary>
        public TeamScoreResult teamResult;
        /// <summary>
        /// 服务器计算出的税收
        /// </summary>
        public TaxCostModel taxCost;
        /// <summary>
        /// sit中谁中出了配牌
        /// </summary>
        public TCardNo makerCard;
        /// <summary>
        /// 都谁游了
        /// </summary>
        public int[] youLevel;
        ///<summary>
        /// 封上游的时候，金钱交易是否停止 默认为真，如果需要在封游的基础上继续显示金币交易，将此值设置为false
        /// 该值不由控制器修改，个性化脚本请在自己上下文把控，并重置！
        /// 当游了之后的金钱变化将不输出到视图
        ///</summary>
        public bool isFreezingMoneyChange;

        /// <summary>
        /// 根据座位ID，算出队伍的结果
        /// </summary>
        /// <returns>The team ID.</returns>
        /// <param name="seatIdx">Seat index.</param>
        /// <param name="startSeat">Start seat.</param>
        public static int GetTeamID(int seatIdx, int startSeat = 0)
        {
            // C# remainder keeps the sign of the dividend, so a seat before the start seat gives
            // -1 here; e.g. seat 1 with start seat 2 gives -1 % 2 = -1.
            int idx = (seatIdx - startSeat) % 2;

            // Folds a negative remainder back into 0 or 1, so the result is always 0 or 1 for any
            // seat and start seat.
            return idx >= 0 ? idx : idx + 2;
        }

        /// <summary>
        /// Sums the four seat scores into two team totals, ordered so that index 0 is the team
        /// containing the start seat. Assumes at least four entries.
        /// </summary>
        public static int[] GetTeamScore(int[] scores, int startSeat = 0)
        {
            // A null score array yields two zero totals instead of throwing.
            if (scores == null)
                return new int[2];

            // With an even start seat, seats 0 and 2 form team 0; e.g. scores {3,1,4,2} give
            // {7,3}. An odd start seat swaps the order to {3,7}.
            if (startSeat % 2 == 0)
                return new int[] { scores[0] + scores[2], scores[1] + scores[3] };

            return new int[] { scores[1] + scores[3], scores[0] + scores[2] };
        }

        /// <summary>
        /// 计算出赢的队伍ID
        /// </summary>
        /// <returns>The winner team I.</returns>
        /// <param name="teamScores">Team scores.</param>
        public static int GetWinnerTeamID(int[] teamScores)
        {
            // Expects the two-entry array from GetTeamScore. Returns -1 on equal scores, so
            // callers must handle a tie before indexing by team.
            int diff = teamScores[0] - teamScores[1];
            if (diff == 0)
                return -1;

            return diff > 0 ? 0 : 1;
        }

        public override void restartGame()
        {
            base.restartGame();

            // Team and score arrays go back to null rather than zeroed arrays, so readers must
            // null-check them after a restart.
            teamIDs = null;
            lastScores = null;

            makerCard = TCardNo.crBack;
            youLevel = null;
        }
    }
}
