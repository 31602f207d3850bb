/*
 * Adds bird score, jin score and jin tiles to the shared player balance.
 */
namespace ZZMJ {
	public class ZZMJPlayerBalance : Mahjong.Balance.MJPlayerBalance {
		public int birdScore;
		public int jinScore;
		public int[] jinCards;
	}
}
