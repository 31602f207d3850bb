using Components.PlayerInfo;
using GameBase;

namespace Common
{
    /// <summary>
    /// totalSec defaults to -1 when no total is passed. SetPeace and SetSeatModel return the
    /// manager, so calls can chain.
    /// </summary>
    public interface ICountdownManager
    {
        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="st">要倒计时的座位类型</param>
        /// <param name="remainSec">倒计时时间(秒)</param>
        /// <param name="dealerSeatType">庄家座位类型</param>
        void Countdown(TSeatType st, float remainSec, TSeatType dealerSeatType, float totalSec=-1f);
        
        /// <summary>
        /// 清除倒计时信息
        /// </summary>
        void Clear();

        /// <summary>
        /// 停止倒计时
        /// </summary>
        void Stop();

        ICountdownManager SetPeace(bool isPeace);

        ICountdownManager SetSeatModel(PlayerSeatModel seatModel);
    }
}
