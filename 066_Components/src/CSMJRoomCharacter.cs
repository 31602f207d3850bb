/*
 * Keeps a mahjong room player's extra data on top of the base character: the 起手胡 score, the piao
 * flag and the shown piao balance, and the bird tiles. It carries that data through copies and
 * clears it on game restart or reset.
 */
using System.Collections.Generic;
using Mahjong;

public class CSMJRoomCharacter : MahjongRoomCharacter {
	
	/// <summary>
	/// 起手胡分数
	/// </summary>
	public int qishouhuScore;
	/// <summary>
	/// 飘分
	/// </summary>
	public bool isPiao;

	/// <summary>
	/// 展示的飘分余额
	/// </summary>
	public long piaoBalance;

	public bool showPiaoBalance;

	/// <summary>
	/// 鸟牌信息
	/// </summary>
	public List<int> birds;

	public bool HasQiShouHu => qishouhuScore > 0;

	/// <summary>
	/// Copies the base fields from src, then the extra fields. A null src, or assigning a character
	/// to itself, does nothing.
	/// </summary>
	public override void assign(GameBase.TCharacterBase src) {
		CSMJRoomCharacter srcModel = null;
		if (src != null && src != this) {
			if (src is CSMJRoomCharacter) {
				srcModel = (CSMJRoomCharacter) (src);
			} else {
				// When src is another character type, this character is snapshotted before
				// base.assign runs, so its extra fields keep their current values.
				srcModel = (CSMJRoomCharacter) (deepCopy());
			}
			base.assign(src);
			restoreInfo(srcModel);
		}
	}
	
	/// <summary>
	/// Clears the per-game fields but keeps isPiao, which only reset clears.
	/// </summary>
	public override void restartGame() {
		base.restartGame();
		qishouhuScore = 0;
		birds = new List<int>();
		piaoBalance = 0;
		showPiaoBalance = false;
	}

	public override void reset() {
		base.reset();
		isPiao = false;
	}

	public override GameBase.TCharacterBase deepCopy() {
		CSMJRoomCharacter rr = new CSMJRoomCharacter();
		rr.assign(this);
		return rr;
	}

	private void restoreInfo(CSMJRoomCharacter src) {
		this.qishouhuScore = src.qishouhuScore;
		// Makes a new list so the source and the copy never share one birds list.
		this.birds = new List<int>(src.birds);
		this.isPiao = src.isPiao;
		this.piaoBalance = src.piaoBalance;
		this.showPiaoBalance = src.showPiaoBalance;
	}
}
