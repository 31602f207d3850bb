/*
 * Serializable data for the settlement screen: whether it shows, the seat layout, per-player
 * settlement entries, the total tax, next-game info, whether the return button appears and a score
 * flag. It also carries callbacks for continue, return, show, skip and the local player's win or
 * loss result.
 */
using System;
using System.Collections.Generic;
using Components.Game;
using Components.PlayerInfo;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.PerspectiveBalance
{
    [Serializable]
    public class BalanceSecondModel
    {
        // Default: false
        public bool isShow;
        
        /// <summary>
        /// 玩家座位
        /// </summary>
        public Components.PlayerInfo.PlayerSeatModel seatModel;
        
        public List<PlayerBalanceSecondModel> playerBalanceSecondModels;

        /// <summary>
        /// 总税收
        /// </summary>
        public long tax;
        
        public Action onContinueGame;
        
        public Components.Game.NextGameModel nextGameModel;
        public bool showReturnBtn;
        public Action onReturn;
        public Action<bool> selfWinLoseCallback;
        public Action onShow;
        public Action onCanSkip;
        public bool isScore;
    }
}
