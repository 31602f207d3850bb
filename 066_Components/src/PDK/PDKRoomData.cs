/*
 * Adds PDK per-game state to the poker room: dealt count, last play, winner, bao-pai seat, marker
 * card and active-play flag. restartGame resets all of these after the base reset, and -1 means no
 * seat.
 */
using UnityEngine;
using GameBase;
using ChinesePokerAI;
using Common;

namespace PDK
{
	public class PDKRoomData : PokerRoomData<TPDKRoomCharacter>
	{
		/// <summary>
		/// Returns 0 when no player is found at the seat, the same as an empty hand.
		/// </summary>
		public int getRemainCardsCount (int seatIndex)
		{
			var oneCharcter = getPlayerInfoBySeatIdx (seatIndex);
			if (oneCharcter != null)
				return oneCharcter.remainCardCount; // 剩余牌的数量
			return 0;
		}

		public bool getPlayerIsWon (int seatIdx)
		{
			// While m_WinnerSeatIndex is -1, no seat index from 0 up counts as the winner.
			return seatIdx == m_WinnerSeatIndex;
		}

		public override void restartGame ()
		{
			base.restartGame ();
			m_DealedCardsCount = 0;
			m_LastPlayedPlayerIdx = -1;
			m_WinnerSeatIndex = -1;
			m_BaoPaiSeatIndex = -1;
			m_MarkerCard = TCardNo.crBack;
			m_LastPlayedCards = null;
			m_IsActivePlaying = false;
		}
	    
	    public int m_DealedCardsCount;
		public int m_LastPlayedPlayerIdx = -1; // 上一个出牌的玩家
		public TCardNo[] m_LastPlayedCards; // 上一个出的牌
        /// <summary>
        /// 赢家在房间中的Index
        /// </summary>
		public int m_WinnerSeatIndex = -1;
		public int m_BaoPaiSeatIndex = -1;
		public TCardNo m_MarkerCard;
		public bool m_IsActivePlaying;
        public bool m_IsBattleRoom; //对战大厅
	}
}
