/*
 * Keeps the bird draw for one round: the rule type, the winner's wind, the drawn tile and flop
 * point, the bird tiles and hits, and the bird score.
 */
using System;
using System.Collections.Generic;
using Mahjong;
using ZZMJ.Comm;

namespace ZZMJ {
	[System.Serializable]
	public class ZZMJBirdResultData {
		/// <summary>
		/// 默认还是6扎，如果收到扎鸟规则，会更新这个值
		/// </summary>
		public BirdRuleType ruleType = BirdRuleType.Fan6Niao;
		public WindDirection winner = WindDirection.NONE;
		/// <summary>
		/// True only when the winner is South; ShowBirdView passes this flag to the Fan6Niao bird
		/// view.
		/// </summary>
		public bool isWinner { get { return winner == WindDirection.South; } }
		public int moTile = 0;
		public int moPoint = 0;
		public List<int> tiles;
		public List<int> hits;
		public int birdScore = 0;
		public ZZMJBirdResultData() {
			tiles = new List<int>();
			hits = new List<int>();
		}
	}
}
