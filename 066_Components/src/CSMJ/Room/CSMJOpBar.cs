/*
 * Adds a gang hint to the mahjong operation bar. The hint fades in over one second when a shown
 * operation includes gang, and fades out when the bar hides.
 */
using System;
using Common;
using Common.GameModel;
using Common.GameModel.View;
using CSMJ.Messages;
using Components;
using Components.Attributes;
using DG.Tweening;
using Mahjong;
using UnityEngine;
using UnityEngine.UI;

namespace CSMJ.Room
{
	public class CSMJOpBar : MahjongOpBar
	{
		[SerializeField]
		[AllowNone]
		GameObject _gangTip;

		CanvasRenderer _gangTipRenderer;

		/// <summary>
		/// Looked up on first use. It stays null when no hint object is assigned, so every caller
		/// checks for null.
		/// </summary>
		CanvasRenderer GangTipRenderer
		{
			get
			{
				if(this._gangTipRenderer == null && _gangTip != null)
				{
					_gangTipRenderer = _gangTip.GetComponent<CanvasRenderer>();
				}
				return _gangTipRenderer;
			}
		}

		private void Start()
		{
			if(GangTipRenderer != null)
			{
				// Starts invisible so the first fade-in begins from zero.
				GangTipRenderer.SetAlpha(0);
			}
		}

		public override void ShowOperation(float time, bool timeoutStillShow, bool eat, bool peng, bool gang, bool bu, bool win, bool cancel, Action opBarCloseCallback)
		{
			base.ShowOperation(time, timeoutStillShow, eat, peng, gang, bu, win, cancel, opBarCloseCallback);

			//显示杠提示
			if (gang && GangTipRenderer != null)
			{
				DOTween.To(() => GangTipRenderer.GetAlpha(), (a) => GangTipRenderer.SetAlpha(a), 1f, 1f);
			}
		}

		public override void HideOperationBar()
		{
			//隐藏杠提示
			if (GangTipRenderer)
			{
				DOTween.To(() => GangTipRenderer.GetAlpha(), (a) => GangTipRenderer.SetAlpha(a), 0f, 1f);
			}

			base.HideOperationBar();
		}
	}
}
