/*
 * Holds per-player settlement data: the draw count and total score as flat arrays, and per-round
 * win types and scores as jagged arrays indexed by player first, then round. The sized constructor
 * allocates only the outer arrays, so each player's inner round array stays null until a caller
 * fills it. Clone builds an instance of the requested subtype and passes every array level through
 * SysImport.ArrayCopy.
 */
using GameBase;

namespace Mahjong
{
    /// <summary>
    /// 游戏结算数据。
    /// </summary>
    public class BalanceData
    {
        /// <summary>
        /// 抓牌数量。
        /// </summary>
        public int[] seizePaiCount;
        /// <summary>
        /// 总分。
        /// </summary>
        public int[] totalScore;
        /// <summary>
        /// 每局胡牌类型。
        /// </summary>
        public string[][] winType;
        /// <summary>
        /// 每局得分。
        /// </summary>
        public int[][] winScore;

        public BalanceData() { }
        public BalanceData(int PlayerCount)
        {
            totalScore = new int [PlayerCount];
            seizePaiCount = new int [PlayerCount];
            winType = new string[PlayerCount][];
            winScore = new int[PlayerCount][];
        }

        /// <summary>
        /// Clone takes the player count from winType.Length, so it needs winType set (the
        /// parameterless constructor leaves it null) and winScore at least as long. Fields that T
        /// declares beyond these four keep T's defaults.
        /// </summary>
        public virtual BalanceData Clone<T>()where T: BalanceData, new()
        {
            T data = new T();

            data.seizePaiCount = SysImport.ArrayCopy(seizePaiCount);
            data.totalScore = SysImport.ArrayCopy(totalScore);

            int PlayerCount = winType.Length;
            data.winType = new string[PlayerCount][];
            data.winScore = new int[PlayerCount][];
            for (int i = 0; i < PlayerCount; i++)
            {
                data.winType[i] = SysImport.ArrayCopy(winType[i]);
                data.winScore[i] = SysImport.ArrayCopy(winScore[i]);
            }

            return data;

        }
    }
}
