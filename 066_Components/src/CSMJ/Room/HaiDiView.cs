/*
 * Drives the haidi decision step. With a valid seat it starts the shared countdown for that seat;
 * otherwise it asks the local player in a yes/no box.
 */
using UnityEngine;
using UnityEngine.Events;
using Components;
using Components.CountDown;

namespace CSMJ.Room
{
	public class HaiDiView : ModelingViewInTime<HaiDiView.Model>
	{
		public struct Model
		{
			public GameBase.TSeatType seat;
			public float countdownMs;
			public System.Action<bool> callback;
			public GameBase.TSeatType dealerSeatType;
		}

		private System.Action<bool> callback;
		protected override void UpdateModel(HaiDiView.Model model, ref float timeTaken)
		{
			var seat = model.seat;
			if (seat != GameBase.TSeatType.stInvalid)
			{
				//开海底操作阶段
				GlobalCountdownManager.CurrentInstance.Countdown(seat, model.countdownMs, model.dealerSeatType);
			}
			else
			{
				// The timeout is given in seconds, so a countdownMs of 15000 becomes 15, and the
				// answer goes straight to model.callback.
				ConfirmationBox.ShowMessageWithTimeout("是否要海底?", delegate (bool result, object context)
				{
					model.callback(result);
				}, "是", "否", model.countdownMs / 1000f, false);
			}
			this.callback = model.callback;
		}
	}
}
