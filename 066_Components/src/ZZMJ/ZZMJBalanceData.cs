/*
 * Holds four seats of ZZMJ round results on top of the shared BalanceData: pai, bird and jin
 * scores and each seat's jin tiles. The win-type checks search a seat's winType strings for a
 * fixed name and return false for any seat type of 4 or more.
 */
using System;
using System.Linq;
using GameBase;
using Mahjong;

namespace ZZMJ {
	public class ZZMJBalanceData : BalanceData {
		public int[] paiScore;
		public int[] birdScore;
		public int[] jinScore;
		public int[][] jinCards;

		public ZZMJBalanceData() : base(4) {
			paiScore = new int[4];
			birdScore = new int[4];
            jinScore = new int[4];
            jinCards = new int[4][];
		}

		/// <summary>
		/// T is ignored: the base clone is always built as ZZMJBalanceData. Each score array goes
		/// through SysImport.ArrayCopy, and jinCards gets a new outer array whose rows are copied
		/// one at a time.
		/// </summary>
		public override BalanceData Clone<T>() {
			var clone = base.Clone<ZZMJBalanceData>() as ZZMJBalanceData;
			clone.paiScore = SysImport.ArrayCopy(paiScore);
			clone.birdScore = SysImport.ArrayCopy(birdScore);
            clone.jinScore = SysImport.ArrayCopy(jinScore);
            clone.jinCards = new int[jinCards.GetLength(0)][];
            for (int i = 0; i < jinCards.GetLength(0); i++) {
                clone.jinCards[i] = SysImport.ArrayCopy(jinCards[i]);
            }
			return clone;
		}

		public bool IsShaGui(TSeatType seatType) {
			return (int)seatType < 4 && winType[(int)seatType].Contains("QingKou");
		}
		public bool IsZiMo(TSeatType seatType) {
			return (int)seatType < 4 && winType[(int)seatType].Contains("ZiMo");
		}
        public bool IsQiangGangHu(TSeatType seatType) {
			return (int)seatType < 4 && winType[(int)seatType].Contains("QiangGang");
        }
        /// <summary>
        /// Checks seat types 0 to 3 in order and stops at the first seat whose winType contains
        /// "QiangGang".
        /// </summary>
        public bool HasQiangGangHu() {
            for (int seatType = 0; seatType < 4; seatType++) {
			    if(IsQiangGangHu((TSeatType)seatType)){
                    return true;
                }
            }
            return false;
        }
	}
}
