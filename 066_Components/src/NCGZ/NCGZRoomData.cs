/*
 * Room state for NCGZ: the round score and remaining table score, reset to 500 and 0 on restart.
 * Also gives seat-indexed access to each character's PlayerGameData.
 */
using UnityEngine;
using GameBase;
using Common;
using ChinesePokerAI;
using Common.GameModel;

namespace NCGZ
{
    public class NCGZRoomData : PokerRoomData<NCGZRoomCharacter>
    {
        private const int TableTotalScore = 500;

        public int roundScore;
        public int remainingScore = 500;

        public override void restartGame ()
        {
            base.restartGame ();

            remainingScore = TableTotalScore;
            roundScore = 0;
        }

        #region 玩家游戏数据

        public PlayerGameData[] MakeEmptyPlayerGameDataArray()
        {
            PlayerGameData[] gameData = new PlayerGameData[PlayerCount];
            for (int i = 0; i < gameData.Length; i++) 
            {
                gameData [i] = PlayerGameData.Empty;
            }
            return gameData;
        }

        /// <summary>
        /// Goes through the character's gameData getter, so this consumes the seat's pending
        /// changes; a second read returns zero changes.
        /// </summary>
        public PlayerGameData GetPlayerGameDataByIndex (int seatIndex)
        {
            NCGZRoomCharacter chr = getPlayerInfoBySeatIdx (seatIndex);
            return chr.gameData;
        }

        /// <summary>
        /// Always a delta merge, so fields left at the Empty sentinel keep their current value.
        /// </summary>
        public void ChangePlayerGameDataByIndex (int seatIndex, PlayerGameData deltaGameData)
        {
            var chr = getPlayerInfoBySeatIdx (seatIndex);
            chr.UpdateGameData (deltaGameData);
        }

        #endregion
    }
}
