/*
 * View-state messages for the NCGZ table, both tagged for the game.ncgz.view event queue.
 * GameDataModel carries the table's round score, remaining score and round winner seat.
 * PlayersModel carries one PlayerGameData per seat plus dealer and pass seats. Unset seats and
 * scores start at -1.
 */
using GameBase;
using System;
using UnityEngine;
using View = NCGZ.View;

namespace NCGZ
{
    [Serializable]
    [EventQueueMessage ("", "game.ncgz.view")]
    public class GameDataModel
    {
        public int remainingScore = -1;
        public int roundScore = -1;
        public TSeatType roundWinnerSeat = (TSeatType)(-1);
    }

    [Serializable]
    [EventQueueMessage ("", "game.ncgz.view")]
    public class PlayersModel
    {
        public bool resetView;
        public TSeatType dealerSeat;
        public PlayerGameData[] gameDataList;
        public TSeatType passSeatIndex;
        public bool showPlayerInfos = true;

        /// <summary>
        /// Every slot is filled with PlayerGameData.Empty, so each seat starts with the sentinel
        /// values rather than a zeroed struct, which would read as real zero scores.
        /// </summary>
        public PlayersModel (int playerCount = 5)
        {
            dealerSeat = (TSeatType)(-1);
            gameDataList = new PlayerGameData[playerCount];
            for (int i = 0; i < gameDataList.Length; i++)
            {
                gameDataList [i] = PlayerGameData.Empty;
            }
            passSeatIndex = (TSeatType)(-1);
            showPlayerInfos = true;
        }
    }
}
