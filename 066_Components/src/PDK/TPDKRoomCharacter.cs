/*
 * Adds PDK per-round fields to the poker room character: win settlement info, whether the
 * remaining count was shown, and the bomb score. reset and correctInfo both clear these after the
 * base call. restoreInfo copies them from another PDK character.
 */
using GameBase;
using Common;
using ChinesePokerAI;

namespace PDK
{
	public struct WinFanInfo
	{
		public int seatIndex;
		public int cardCount;
		public int betNum;
		public bool isBaoPai;
		public int sumCardCount;
		
		public void reset()
		{
			// -1 marks no seat; the other fields go back to zero or false.
			seatIndex = -1;
			cardCount = 0;
			betNum = 0;
			isBaoPai = false;
			sumCardCount = 0;
		}
	}
	//	PDK角色信息
	public class TPDKRoomCharacter : PokerRoomCharacter
	{
		public bool m_HasShownRemainCount;
		public WinFanInfo m_WinFanInfo;
		public int m_BombFan;
		public override TCharacterBase deepCopy()
		{
			var p = new TPDKRoomCharacter ();
			p.assign (this);
			return p;
		}
		/// <summary>
		/// 重置当局数据
		/// </summary>
		public override void reset()
		{
			base.reset ();
			m_WinFanInfo.reset();
			m_HasShownRemainCount = false;
			m_BombFan = 0;
		}
		public override void correctInfo()
		{
			base.correctInfo ();
			m_WinFanInfo.reset();
			m_HasShownRemainCount = false;
			m_BombFan = 0;
		}
		protected override void restoreInfo(PokerRoomCharacter chr)
		{
			base.restoreInfo (chr);
			// A character of another type leaves this object's PDK fields unchanged. WinFanInfo is
			// a struct, so it is copied by value, not shared.
			if (chr is TPDKRoomCharacter)
			{
				var pdkChr = (TPDKRoomCharacter)chr;
				this.m_HasShownRemainCount = pdkChr.m_HasShownRemainCount;
				this.m_WinFanInfo = pdkChr.m_WinFanInfo;
				this.m_BombFan = pdkChr.m_BombFan;
			}
		}
    }
}
