/*
 * Serializable per-unit settlement result; multiple and moneyChange are nullable, so either may be
 * absent.
 */
using System;

namespace GameBase
{
	/// <summary>
	/// 结算信息Model
	/// </summary>
	[Serializable]
	public class BalanceSimpleModel
	{
		public string unitName;
		public Int64? multiple;
		public Int64? moneyChange;
		public bool isWinner;
	}
}
