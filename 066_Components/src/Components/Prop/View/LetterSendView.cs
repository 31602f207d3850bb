/*
 * Drives the letter-sending panel from a Model. Each UpdateModel call restarts the send animation
 * if asked, then either hides the panel or rebinds the buttons and text field to the model's
 * delegates. It also shows the receiver name or a prompt, shows any error text, and starts a
 * once-per-second countdown label. Countdown loops carry ValidTimeTip as their id, so the DOKill
 * at the start of the next update stops them.
 */
using System;
using Cheers;
using Components.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
	// 信件发送界面
	public class LetterSendView : ModelingViewInTime<LetterSendView.Model>
	{
		[SerializeField] FlagView TextReceiverName;
		[SerializeField] FlagView TextReceiverTip;
		[SerializeField] FlagView[] BtnSelectReceiver;
		[SerializeField] InputField InputMessageField;
		[SerializeField] FlagView BtnClose;
		[SerializeField] FlagView BtnSend;
		[SerializeField] FlagView TextErrorTip;
		[SerializeField] GameObject AfterSendAnim; // 发送成功动画
		[SerializeField] FlagView ValidTimeTip;
		[Serializable]
		public class Model
		{
			public bool IsShow;
			public bool PlaySendAnim;
			public Action OnSelectReceiver; // 选择收信人
			public string ReceiverName; // 收件人名称, 不为空说明已经选择了收件人
			public string TextContent; // 正文内容
			public Action<string> OnEditTextContentEnd; // 编辑完正文内容
			public Action OnSend; // 发送
			public Action OnClose; // 关闭
			public string ErrorTip; // 发生发送的报错, 只在格式错误时触发, 这个出来的时候, 用户应该已经进行了一次发送了
			public Func<long?> GetRemainTime; // 获取剩余发送时间(单位ms), 不定期会调用该函数刷新界面
		}

		#region MVC

		protected override void UpdateModel(Model model, ref float timeTaken)
		{
			// Toggling off then on restarts the animation object even when it is already active.
			// This runs before the hide check, so a hiding update can still play it.
			if (model.PlaySendAnim)
			{
				AfterSendAnim.SetActive(false);
				AfterSendAnim.SetActive(true);
			}
			// Kill the old countdown first, hidden or shown; without this each refresh would stack
			// another endless loop writing to the same label.
			ValidTimeTip.DOKill();
			// The hide path returns before any delegate is read, which is why OnClose can pass a
			// Model holding only IsShow = false.
			if (!model.IsShow)
			{
				gameObject.SetActive(false);
				return;
			}
			gameObject.SetActive(true);
			
			BtnClose.SetSingleListener(() =>
			{
				model.OnClose();
			});

			// An empty or null ReceiverName counts as no receiver: the name label hides and
			// TextReceiverTip shows in its place.
			var receiverName = !string.IsNullOrEmpty(model.ReceiverName);
			TextReceiverName.Show(receiverName).Show(model.ReceiverName);
			TextReceiverTip.Show(!receiverName);
			InputMessageField.text = model.TextContent;
			// Clearing first leaves a single end-edit listener bound to the newest model instead
			// of one per refresh.
			InputMessageField.onEndEdit.RemoveAllListeners();
			InputMessageField.onEndEdit.AddListener(textContent =>
			{
				model.OnEditTextContentEnd(textContent);
			});
			BtnSelectReceiver.ForEach(btnSelect =>
			{
				btnSelect.SetSingleListener(() =>
				{
					model.OnSelectReceiver();
				});
			});
			BtnSend.SetSingleListener(() =>
			{
				model.OnSend();
			});
			TextErrorTip.Show(!string.IsNullOrEmpty(model.ErrorTip)).Show(model.ErrorTip);
			
			// GetRemainTime is sampled here only to decide whether the label shows at all; a null
			// result hides it and starts no countdown.
			var remainMs = model.GetRemainTime();
			if (remainMs == null)
			{
				ValidTimeTip.Show(false);
				return;
			}
			ValidTimeTip.Show(true);
			// The callback runs at once and then every second without end. Each tick re-reads
			// GetRemainTime in milliseconds, and if it has turned null, the label gets null.
			DOTween.Sequence()
				.SetId(ValidTimeTip)
				.AppendCallback(() =>
				{
					var time = model.GetRemainTime();
					ValidTimeTip.Show(time != null ? TimeUtility.ToTimeString((long) time) : null);
				}).AppendInterval(1)
				.SetLoops(-1);
		}
		
		[Header("测试")]
		[SerializeField] Model _testModel;
		[ClickMe("发送信件")]
		void TestSendLetter()
		{
			_testModel.OnSelectReceiver = () => { };
			_testModel.OnSend = () => { };
			_testModel.OnClose = OnClose;
			UpdateModel(_testModel);
		}

		void OnClose()
		{
			Debug.Log("关闭");
			UpdateModel(new Model(){IsShow = false});
		}

		#endregion
	}
}
