/*
 * Adds settlement data to room data. It is built lazily on first read through the overridable
 * buildBananceData, sized by PlayerCount, and rebuilt after the base restartGame.
 */
using GameBase;

namespace Mahjong
{
    public abstract class NewMahjongRoomData : MahjongRoomData
    {
        /// <summary>
        /// 结算数据。
        /// </summary>
        public BalanceData BalanceData
        {
            get { return m_BalanceData ?? (m_BalanceData = buildBananceData()); }
        }
        private BalanceData m_BalanceData;

        protected virtual BalanceData buildBananceData()
        {
            return new BalanceData(PlayerCount);
        }

        public override void restartGame()
        {
            base.restartGame();
            m_BalanceData = buildBananceData();
        }
    }
}
