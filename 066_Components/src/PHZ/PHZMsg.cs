/*
 * Data structs for a round's balance message: each player's character, win flag, win count and
 * big-win flag, plus the tax and a server ID. Each struct has a reset() that restores default
 * values.
 */
using Common;
using GameBase;
using GameBase.EngineImport;
using UnityEngine;

namespace PHZ
{
    using Components;
    using Components.Cam;
    using Components.UI;
    using UnityEngine.SceneManagement;

    [EventQueueMessage("","game.balance")]
    public struct TBalanceInfo
    {
        public TBalancePlayerInfo[] PlayerInfoList;
        public int Tax;
        public string ServerID;

        /// <summary>
        /// Because this is a struct, calling reset on a copy clears only that copy.
        /// </summary>
        public void reset()
        {
            Tax = 0;
            ServerID = "";
            PlayerInfoList = null;
        }
    }
    
    public struct TBalancePlayerInfo
    {
        public TGameRoomCharacter Character;
        public bool isWon;
        public int winCount;
        public bool isBigWin;
        public void reset()
        {
            Character = null;
            isWon = false;
            winCount = 0;
            isBigWin = false;
        }
    }

   
}
