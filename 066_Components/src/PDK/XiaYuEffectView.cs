/*
 * Plays the xia-yu effect: EffectsMgr flies coins to the winner and returns how long that takes. A
 * coroutine then plays the bomb tax effect after that delay, only when tax is positive.
 */
using ChinesePokerAI;
using GameBase;
using Nornerio.Bamboo;
using System.Collections;
using UnityEngine;

namespace PDK
{
	public class XiaYuEffectView : Components.ModelingViewInTime<XiaYuEffectView.Model>
	{
		[EventQueueMessage("EventViewModel/Action", "game", Channel = "game.pdk")]
		public class Model
		{
			public TSeatType stWinner;
			public long[] winMoney;
			public int tax;
		}

		[SerializeField] private EffectsMgr m_EffectsMgr;

		protected override void UpdateModel (Model model,ref float timeTaken) {
			var delayTime = m_EffectsMgr.playXiaYuEffect (model.stWinner, model.winMoney); // 飞金币
			StartCoroutine (doXiaYu (model.tax, delayTime)); // 背景/赢家飞金币
			if (model.tax > 0) {
				// Example: a 1.5 s delay and a MoneyShowingTimeSec of 2 give a timeTaken of 3.5
				// when tax is paid and 1.5 otherwise. timeTaken is overwritten here, not added to.
				timeTaken = delayTime + m_EffectsMgr.MoneyShowingTimeSec;
				return; // 等 一定的飞金币秒数
			}
			timeTaken = delayTime;
		}

		private IEnumerator doXiaYu(int tax, float delayTime)
		{
			yield return new WaitForSeconds (delayTime);
			if (tax > 0) {
				m_EffectsMgr.playBombTaxEffect (tax, null); // 炸弹抽金币
			}
		}

	}
}
