/*
 * Shows the piao or bu-piao button from two models kept side by side. PiaoModel sets visibility
 * and the click callback, while TempHideModel can hide both buttons for a while without losing
 * that state. Each button reports true or false to the last callback received.
 */
using System;
using Components;
using UnityEngine;
using UnityEngine.Events;

namespace CSMJ.Room
{
	public class PiaoView : ModelingViewInTime<PiaoView.PiaoModel, PiaoView.TempHideModel>
	{
		public class TempHideModel
		{
			public bool needHide;
			public TempHideModel(bool needHide)
			{
				this.needHide = needHide;
			}
		}

		public struct PiaoModel
		{
			public Action<bool> onClick;
			public bool show;
			public bool isPiao;
		}

		[SerializeField] private GameObject btnPiao;
		[SerializeField] private GameObject btnBupiao;

		private Action<bool> callback;
		private PiaoView.PiaoModel _model = new PiaoModel()
		{
			show = false,
			isPiao = false,
		};
		private TempHideModel _hideModel;

		void Awake()
		{
			setBtnsVisible();
		}

		protected override void UpdateModel(PiaoModel model, ref float timeTaken)
		{
			_model = model;
			setBtnsVisible();
			this.callback = model.onClick;
		}

		protected override void UpdateModel(TempHideModel model, ref float timeTaken)
		{
			_hideModel = model;
			setBtnsVisible();
		}

		/// <summary>
		/// Both buttons need show and no temporary hide, and isPiao then picks one, so at most one
		/// button is active. Until a TempHideModel arrives, nothing is hidden.
		/// </summary>
		void setBtnsVisible()
		{
			var show = _model.show;
			var isPiao = _model.isPiao;
			var isHide = _hideModel?.needHide ?? false;
			this.btnPiao.SetActive(show && !isHide && !isPiao);
			this.btnBupiao.SetActive(show && !isHide && isPiao);
		}

		public void onPiaoClick()
		{
			if (this.callback != null)
			{
				this.callback(true);
			}
		}

		public void onBupiaoClick()
		{
			if (this.callback != null)
			{
				this.callback(false);
			}
		}
	}
}
