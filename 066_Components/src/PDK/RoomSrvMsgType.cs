/*
 * Gathers the tag strings that identify PDK room server messages as constants, so senders and
 * matchers share one spelling; each value is a tag in angle brackets.
 */
using UnityEngine;
using Common;
using GameBase;
using ChinesePokerAI;

namespace PDK
{
	public class RoomSrvMsgType
	{
		/// <summary>
		/// These are const, so their values are compiled into the code that uses them; changing a
		/// tag means rebuilding every user.
		/// </summary>
		public const string sgMakerCard = "<sg_Fan_Pai>";
		public const string sgDealedCards = "<sg_Fa_Pai>";
		public const string sgRequestToPlayCards = "<sg_Da_Pai_Select>";
		public const string sgPlayerPlayedCards = "<sg_Da_Pai>";
		public const string sgPlayerFoldCards = "<sg_Null_Pai>";
		public const string sgPlayerPlayedBomb = "<sg_Bomb>";
		public const string sgRoundEnd = "<sg_Da_Pai_Result>";
		public const string sgPlayerRemainCardsCount = "<sg_CardCount_Hint>";
		public const string sgPlayerRemainCards = "<sg_Hand_Pai>";
		public const string sgGameCompletionInfos = "<sg_Win_Fan>";
		public const string sgGameOver = "<sg_Game_Over>";
		public const string sgBaoPai = "<sg_BaoPai>";
		public const string sgXiaYu = "<sg_Xia_Yu>";
		public const string sgBombFan = "<sg_bomb_fan>";
		public const string sgUpdateFan = "<sg_Update_Fan>";
		public const string sgReviewGuide = "<sg_Review_Guide>";
		public const string sgContinuouslyDealer = "<sg_RemainDealer>";//继续开局消息
	}
}
