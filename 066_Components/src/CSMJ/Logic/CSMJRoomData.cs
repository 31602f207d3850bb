/*
 * Holds CSMJ room state: the winner and loser seats, whether piao is supported, and the bird
 * messages for the current game. It also creates a CSMJRoomCharacter for each player and reports
 * fixed total and remaining tile counts. restartGame resets both seats to -1 and clears the bird
 * list.
 */
using GameBase;
using CSMJ.Messages;
using Mahjong;
using static Mahjong.Messages.Resp;
using System.Collections.Generic;

namespace CSMJ.Logic
{
    public class CSMJRoomData : NewMahjongRoomData
    {
        public int winnerSeatIndex;
        public int loserSeatIndex;

        public bool isPiaoSupported { get; private set; } = false;

        public void SetIsPiaoSupport(bool isSupport)
        {
            isPiaoSupported = isSupport;
        }

        override public int TotalTileCount { get { return 108; } }
        override public int RemainTileCount { get { return 34; } }

        override protected TGameRoomCharacter createUserWithBaseInfo(TCharacterBase baseUser)
        {
            // A new character is reset before the base info is assigned; with a null baseUser it
            // stays in its reset state.
            var data = new CSMJRoomCharacter();
            data.reset();
            if (null != baseUser)
            {
                data.assign(baseUser);
            }
            return data;
        }

        public override void restartGame()
        {
            base.restartGame();
            this.winnerSeatIndex = -1;
            this.loserSeatIndex = -1;
            this.birdPaiMsgs.Clear();
        }

        /// <summary>
        /// Filled by the controller's recvBirdPai and read by its didReceiveGameBalance to build
        /// the bird animation.
        /// </summary>
        public List<CSMJResp.BirdPai> birdPaiMsgs = new List<CSMJResp.BirdPai>(2);
    }
}
