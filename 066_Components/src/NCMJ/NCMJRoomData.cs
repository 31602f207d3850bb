/*
 * NCMJ room state: a fixed set of 136 tiles with 34 reported as remaining, which the deal uses as
 * a negative offset, plus the dice, jing and balance models for each round. restartGame nulls both
 * dice arrays, so the next two rolls refill them in order, and it replaces each per-round model.
 */
using GameBase;
using Mahjong;

namespace NCMJ
{
    public class NCMJRoomData : NewMahjongRoomData
    {
		public override int TotalTileCount {
			get { return 136; }
		}

		public override int RemainTileCount {
			get { return 34; }
		}

		public int[] dealWindDicePts;
		public int[] dealStackDicePts;

		/// <summary>
		/// The four codes must be consecutive and in East, South, West, North order, because the
		/// eat logic maps indices 0 to 3 onto those winds and loops over the range.
		/// </summary>
		public readonly int[] WindTileCodes = {28, 29, 30, 31};
		public NCMJ.Model.FanJingModel FanJingModel;
        public NCMJ.Model.JingBalanceModel XiaJingBalanceModel;
		public BalanceModel BalanceModel;

        public int[][] playerXiaJingCodes;


		public NCMJRoomData() {
            FanJingModel = new NCMJ.Model.FanJingModel();
			this.BalanceModel = new BalanceModel(PlayerCount);
            XiaJingBalanceModel = new NCMJ.Model.JingBalanceModel();
        }

        public override void restartGame()
        {
            base.restartGame();
            this.dealWindDicePts = null;
            this.dealStackDicePts = null;
            this.FanJingModel = new NCMJ.Model.FanJingModel();
            this.XiaJingBalanceModel = new NCMJ.Model.JingBalanceModel();
			this.BalanceModel = new BalanceModel(PlayerCount);
            this.playerXiaJingCodes = new int[PlayerCount][];
        }

        // 是否是正精或者副精.
        public bool IsShangJingTile(int tileCode) {
            // With no FanJingModel, no tile counts as jing.
            if (this.FanJingModel == null)
                return false;
            return tileCode == this.FanJingModel.zhengJing || tileCode == this.FanJingModel.fuJing;
        }
    }
}
