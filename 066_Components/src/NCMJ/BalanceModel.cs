/*
 * Per-round scoring state, with one slot per player in each array, plus the winning style and its
 * base score. The private constructor is used only by Clone, which builds a new instance whose
 * arrays come from ArrayCopy.
 */
using GameBase;
using Mahjong.Balance;

namespace NCMJ {
	public class BalanceModel {
		public int[] chongGuanCount;
		public int[] chongGuanBeiShu;
		public int[] seizePaiCount;
		public WinStyleInfo[] winStyleInfos;
		public BaseWinStyle baseWinStyle;
		/// <summary>
		/// The values line up by position with the integer winStyle that recvWinPai casts into this
		/// type. For example, 1 becomes ZiMo.
		/// </summary>
		public enum BaseWinStyle
		{
			HuPao,			// 胡炮
			ZiMo,			// 自摸
			QiangGang,		// 抢杠胡
			GangKai,		// 杠上开花
			TianHu,			// 天胡
            DiHu,			// 地胡
		}
		public int baseWinScore;
		public int[] PaiScores;
		public int[] ShangJingAndGangScores;

        private BalanceModel() { }

		public BalanceModel(int PlayerCount) {
			chongGuanCount = new int[PlayerCount];
			chongGuanBeiShu = new int[PlayerCount];
			PaiScores = new int[PlayerCount];
			ShangJingAndGangScores = new int[PlayerCount];
			winStyleInfos = new WinStyleInfo[PlayerCount];
			seizePaiCount = new int[PlayerCount];

		}

        public BalanceModel Clone()
        {
            return new BalanceModel
            {
                chongGuanCount = chongGuanCount.ArrayCopy(),
                chongGuanBeiShu = chongGuanBeiShu.ArrayCopy(),
                winStyleInfos = winStyleInfos.ArrayCopy(),
                baseWinStyle = baseWinStyle,
                seizePaiCount = seizePaiCount.ArrayCopy(),
                baseWinScore = baseWinScore,
                PaiScores = PaiScores.ArrayCopy(),
                ShangJingAndGangScores = ShangJingAndGangScores.ArrayCopy()
            };
        }
	}
}
