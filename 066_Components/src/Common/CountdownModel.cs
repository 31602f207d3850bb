/*
 * Holds one countdown state shared by several seats. expireTimeList holds, for each seat index,
 * the Time.unscaledTime at which that seat's countdown ends. The other fields tell the view what
 * to show once every seat has expired. CountdownView calls GetActiveSeatAndTime on each update and
 * either counts down for the seat it returns or falls back to clearing, stopping, or showing a
 * still remainder.
 */
using System;
using GameBase;
using UnityEngine;
using Components.PlayerInfo;
using Components;

namespace Common
{
    /// <summary>
    /// 多人共用的倒计时模型
    /// </summary>
    [Serializable]
    [EventQueueMessage("", "game.common")]
    public class CountdownModel
    {
        /// <summary>
        /// 倒计时超时时刻
        /// </summary>
        public float[] expireTimeList;

        /// <summary>
        /// 所有位置超时的情况下显示的Tip
        /// </summary>
        public string tip;

        /// <summary>
        /// 静止倒计时
        /// </summary>
        public bool peaceMode;

        /// <summary>
        /// 如果当前没有任何倒计时始终非激活，且没有到达所有超时，那么也要显示的倒计时时间
        /// </summary>
        public float remainTimeWhenNotActiveSeat;

        /// <summary>
        /// 总共倒计时时间
        /// </summary>
        public float totalSeconds;

        /// <summary>
        /// 没有有效倒计时时是否关闭倒计时，默认开启
        /// </summary>
        public bool clearWhenNotActiveSeat = true;

        /// <summary>
        /// 玩家信息模型
        /// </summary>
        public PlayerSeatModel SeatModel;

        /// <summary>
        /// 庄家的座位
        /// </summary>
        public GameBase.TSeatType dealerSeatType = GameBase.TSeatType.stInvalid;

        public struct SeatTime
        {
            public TSeatType seat;

            public float seconds;

            public bool IsAllTimeOut
            {
                // True for any seat value below zero. CountdownView uses this to choose its
                // all-expired branch.
                get { return seat < 0; }
            }

            public SeatTime(TSeatType st, float remainSeconds)
            {
                seat = st;
                seconds = remainSeconds;
            }
        }

        /// <summary>
        /// 获取最近的倒计时
        /// </summary>
        public SeatTime GetActiveSeatAndTime()
        {
            // Returns the first seat in index order whose expiry is still ahead, which is not
            // always the one ending soonest. With expiries [now-1, now+5, now+3] it returns seat 1
            // with 5 seconds.
            for(int index=0;index<expireTimeList.Length;index++)
            {
                float seconds = expireTimeList[index] - Time.unscaledTime;
                if(seconds>0f)
                {
                    return new SeatTime((TSeatType)index, seconds);
                }
            }

            // Reached when the list is empty or when every entry is at or before the current
            // unscaled time.
            return new SeatTime(TSeatType.stInvalid, -1);
        }

        public GameType gameType = GameType.Unknown;
    }
}
