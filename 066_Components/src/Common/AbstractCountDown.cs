/*
 * Declares what every countdown widget must do: start a countdown for a seat with its remaining
 * seconds and an optional total (-1 when the total is unknown, which is what CountdownView
 * passes), tear the countdown down, stop it, and take the seat model.
 */
using UnityEngine;
using GameBase;
using Components.PlayerInfo;

namespace Common
{
    public abstract class AbstractCountDown : MonoBehaviour
    {
        public bool IsPeace { get; set; }
        /// <summary>
        /// 开始倒计时
        /// </summary>
        public abstract void Countdown(TSeatType st, float remainSec, TSeatType dealerSeatType, float totalSec = -1);

        /// <summary>
        /// 拆除倒计时
        /// </summary>
        public abstract void Clear();


        /// <summary>
        /// 停止倒计时
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// 设置座位信息
        /// </summary>
        public abstract void SetSeatModel(PlayerSeatModel seatModel);
    }
}
