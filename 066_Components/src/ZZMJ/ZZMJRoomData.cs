/*
 * Room state for ZZMJ games. The wall holds 112 tiles in 3DHZZZMJ and 108 otherwise.
 * remainTileCount starts at 6 until recvBirdRule overwrites it. restartGame replaces the bird data
 * and resets the hand-reveal count.
 */
using Mahjong;

namespace ZZMJ {
	public class ZZMJRoomData : NewMahjongRoomData {
		public int showHandCount;

		public override int TotalTileCount {
			get {
				if (Common.AppController.GameSign == "3DHZZZMJ") {
					return 112;
				}
				return 108;
			}
		}
		public override int RemainTileCount { get { return this.remainTileCount; } }
		public int remainTileCount = 6;

		protected override BalanceData buildBananceData() {
			return new ZZMJBalanceData();
		}

		public override void restartGame() {
			base.restartGame();
			m_BirdData = new ZZMJBirdResultData();
			showHandCount = 0;
		}

		private ZZMJBirdResultData m_BirdData;

		/// <summary>
		/// Created on first use, so it is never null even before restartGame runs.
		/// </summary>
		public ZZMJBirdResultData BirdData {
			get {
				if (m_BirdData == null)
					m_BirdData = new ZZMJBirdResultData();
				return m_BirdData;
			}
		}
	}
}
