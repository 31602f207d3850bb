using System;
using System.Linq;
using System.Threading.Tasks;
using Components.Attributes;
using Components.DataCenter;
using Components.Prop;
using Components.ServerEvent.Scripts.TaskViews;
using Components.Topic;
using UniRx;
using Components.UI;
using Components.UIAnimation;
using DG.Tweening;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Common.UI;
using ViewComponents.Async;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine;
using UnityEngine.Events;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.ServerEvent
{
	public class TaskProgressView : MonoBehaviour
	{
		[Header("主任务名"), SerializeField]
		Text titleMainTask;

		[Header("子任务名"), SerializeField]
		Text titleSubTask;

		[Header("任务名背景"), SerializeField]
		Image taskNameBG;

		[Header("任务进度文本"), SerializeField]
		Text progressTip;

		[Header("任务进度更新提示"), SerializeField, AllowNone]
		GameObject newTip;

		[Header("任务进度条"), SerializeField]
		ProgressBar progressBar;

		[Header("富文本描述预设"), SerializeField, AllowNone]
		RichDescriptionView richDescriptionView;

		[Header("富文本描述根节点"), SerializeField, AllowNone]
		Transform richDescriptionRoot;

		[Header("按钮预设"), SerializeField, AllowNone]
		ButtonAndTipView buttonAndTipView;

		[Header("按钮根节点"), SerializeField, AllowNone]
		Transform buttonAndTipRoot;

		[Header("过期时间"), SerializeField]
		Text expiredTime;

		[Header("显示详情按钮"), SerializeField]
		UI.FlagView showDetailBtn;

		[Header("显示详情面板位置"), SerializeField]
		Transform detailPanelAnchor;

		[Header("显示详情等待面板"), SerializeField]
		GameObject detailWaitingMask;

		[Header("任务嵌套层次配置表"), SerializeField]
		TaskNestedLevelConfig taskNestedLevelConfig;

		[Header("主任务切换动画"), SerializeField]
		UIAnimationInOutPlaylist mainTaskUIAnim;


		[Header("显示和关闭动画")]
		public UIAnimationInOutPlaylist showHideAnim;

		[Header("完成动画"), SerializeField]
		UIAnimationInOutPlaylist finishAnim;
		[FormerlySerializedAs("finishText")]
		[Header("任务描述"), SerializeField]
		UI.FlagView descriptionText;
		[Header("任务完成背景"), SerializeField]
		UI.FlagView finishView;

		[Header("任务等级配置"), SerializeField]
		PropAppearanceLevelConfig taskAppearanceLevelConfig;

		[Header("任务等级背景"), SerializeField]
		Image taskLevelBg;

		[Header("任务等级星级面板"), SerializeField]
		GameObject taskLevelStarPanel;

		[Header("任务等级星星"), SerializeField]
		GameObject[] taskLevelStars;

		[Header("任务等级额外效果节点"), SerializeField]
		Transform taskEffectRoot;

		[SerializeField] TaskProgressViewConfigMgr viewConfigMgr;

		private const string Tag = "#ProgressTaskView# ";

		float autoCloseCountDown;

		Sequence showPlaceSeq;


		/// <summary>
		/// Returns only after the card has animated in, counted down and animated out; a null model
		/// just plays the out animation.
		/// </summary>
		public async Task UpdateViewWithAutoClose(TaskProgressModel model, float autoCloseCountDown)
		{
			if (model == null)
			{
				await new WaitForSeconds(showHideAnim.PlayOut().tween?.Duration() ?? 0f);
				return;
			}

			bool enableCountDown = default;
			this.autoCloseCountDown = autoCloseCountDown;

			model.TaskShareAction = default;
			UpdateView(model);
			enableCountDown = true;
			// Opening the detail panel pauses the countdown once the panel reports it is shown,
			// and the second callback resumes it.
			showDetailBtn.Show(model.showDetailBtnOnClick != default).SetSingleListener(() =>
			{
				detailWaitingMask.SetActive(true);
				model.showDetailBtnOnClick(
					model.PropID, model.rewardSeeds, model.detailAnchor?.position ?? detailPanelAnchor.position,
					() =>
					{
						detailWaitingMask.SetActive(false);
						enableCountDown = false;
					},
					() => { enableCountDown = true; }
				);
			});

			await new WaitForSeconds(showHideAnim.PlayIn().tween?.Duration() ?? 0f);

			// The wait is one frame's deltaTime; time passes only while enableCountDown is set, so
			// an open detail panel holds the card on screen.
			while (this.autoCloseCountDown > 0)
			{
				float deltaTime = Time.deltaTime;
				await new WaitForSeconds(deltaTime);
				if (enableCountDown)
					this.autoCloseCountDown -= deltaTime;
			}

			await new WaitForSeconds(showHideAnim.PlayOut().tween?.Duration() ?? 0f);
		}

		/// <summary>
		/// Sets the remaining time to zero so the countdown loop ends on its next check and the out
		/// animation plays.
		/// </summary>
		public void CloseImmediately()
		{
			autoCloseCountDown = 0;
		}


		/// <summary>
		/// The level view is reset to level 0 first, so a card reused for a task with no prop does
		/// not keep the previous stars and effects.
		/// </summary>
		public void UpdateView(TaskProgressModel model)
		{
			ResetToDefaultLevelView();
			viewConfigMgr.ApplyConfig(model);

			if (newTip)
			{
				newTip.SetActive(model.isUnread);
			}

			SetTitle(model);
			progressTip.text = $"{model.Progress}/{model.Max}";
			bool isFinish = model.Progress >= model.Max;

			SetProgressAndDescription(model);
			SetInteractions(model);

			if (isFinish)
			{
				finishAnim.PlayIn();
				descriptionText.Show(model.FinishDescription ?? model.Description);
			}
			else
			{
				descriptionText.Show(model.Description);
				// For an unfinished task the detail button is shown again once the finish
				// animation has played out.
				finishAnim.PlayOut().tween.OnComplete(() => showDetailBtn.Show(model.showDetailBtnOnClick != null));
			}

			finishView.Show(isFinish);


			// This listener's callbacks leave the countdown alone; UpdateViewWithAutoClose sets
			// its own listener afterwards to add pausing.
			showDetailBtn.Show(model.showDetailBtnOnClick != default).SetSingleListener(() =>
			{
				detailWaitingMask.SetActive(true);
				model.showDetailBtnOnClick(
					model.PropID, model.rewardSeeds, model.detailAnchor?.position ?? detailPanelAnchor.position,
					() => detailWaitingMask.SetActive(false), () => { });
			});
			timerDisposable?.Dispose();
			// A start time in the future shows the opening time in place of the expiry countdown,
			// and no expiry timer is started.
			if (!UpdateStartTime(model.StartTimeStamp))
				UpdateExpiredTime(model.ExpiredTimeStampMs);

			model.GetTaskProp?.Subscribe(prop => UpdateLevelView(prop.Appearance.Level), model.onGetTaskPropError);
		}


		void SetInteractions(TaskProgressModel model)
		{
			if (buttonAndTipRoot == null || buttonAndTipView == null) return;

			buttonAndTipRoot.DestroyAllChildren();

			if (model.interaction?.Buttons is { } buttons)
			{
				foreach (var button in buttons)
				{
					var buttonView = Instantiate(buttonAndTipView, buttonAndTipRoot);
					model.scrollRectContainer?.AddScrollRect3DMask(buttonView.ScrollRect3DMask);

					buttonView.UpdateView(BuildButtonAndTipViewModel(button, model.Title));
				}
			}
		}

		public static ButtonAndTipView.Model BuildButtonAndTipViewModel(
			ServerEventButtonData button, string statisticId)
		{
			var model = new ButtonAndTipView.Model()
			{
				Title = button.Title,
				Description = new RichDescription
				{
					text = button.Description,
					appearance = button.DescriptionAppearance
				},
				Interactive = button.OnClick != default,
				OnClick = () =>
				{
					if (button.OnClick == default) return;
					App.Topics.Publish(
						ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
							ActionTopic.ClickId.ClickTaskButton, statisticId,
							title: button.Title));
					App.openerHub.OpenAsync(button.OnClick);
				}
			};

			if (button.Appearance is OriginalAppearance appearance)
			{
				model.Color = appearance.Color;
				model.HighlightedColor = appearance.HighlightedColor;
				model.PressedColor = appearance.PressedColor;
				model.SelectedColor = appearance.SelectedColor;
				model.DisabledColor = appearance.DisabledColor;
				model.TitleColorTop = appearance.TitleColorTop;
				model.TitleColorBottom = appearance.TitleColorBottom;
			}

			return model;
		}

		void SetProgressAndDescription(TaskProgressModel model)
		{
			if (model.hideProgressBar)
			{
				progressBar.gameObject.SetActive(false);
			}
			else
			{
				progressBar.gameObject.SetActive(true);
				// Integer percent, for example Progress 3 and Max 8 gives 37; with Max 0 the float
				// division does not throw and the cast gives an undefined value.
				progressBar.Progress = (int) ((float) model.Progress / model.Max * 100f);
			}

			if (richDescriptionRoot == null || richDescriptionView == null) return;

			richDescriptionRoot.DestroyAllChildren();

			if (model.descriptions is { } descriptions)
			{
				foreach (var description in descriptions)
				{
					var descView = Instantiate(richDescriptionView, richDescriptionRoot);
					descView.UpdateView(description);
					model.scrollRectContainer?.AddScrollRect3DMask(descView.ScrollRect3DMask);
				}
			}
		}


		bool UpdateStartTime(long startAtStamp)
		{
			if (startAtStamp > App.database.NowMsInPropSvr)
			{
				expiredTime.text = $"{startAtStamp.TimeSpanToDateTime():MM月dd日HH时mm分} 开启";
				return true;
			}

			return false;
		}

		IDisposable timerDisposable;

		void SetTitle(TaskProgressModel model)
		{
			taskNameBG.material = taskNestedLevelConfig.GetMaterial(model.nestedLevel);
			titleMainTask.text = model.Title;
			titleSubTask.text = model.Title;

			bool isMainTask = model.nestedLevel == 0;
			if (isMainTask)
			{
				mainTaskUIAnim.PlayIn();
			}
			else
			{
				mainTaskUIAnim.PlayOut();
			}

			titleMainTask.gameObject.SetActive(isMainTask);
			titleSubTask.gameObject.SetActive(!isMainTask);
		}

		void SetExpiredTime(long expiredTimeInMS)
		{
			var timer = expiredTimeInMS - App.database.NowMsInPropSvr;
			expiredTime.text = timer <= 0
				? "已过期"
				: timer.ToTimeString(paddingCount: 4, "天 ", "时 ", "分 ", "秒");
		}

		void UpdateExpiredTime(long expiredTimeInMS)
		{
			timerDisposable?.Dispose();
			SetExpiredTime(expiredTimeInMS);
			// Ticks every second until replaced or disposed by the next UpdateView; the text turns
			// to the expired label once the time has passed.
			timerDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
				.Subscribe(_ => SetExpiredTime(expiredTimeInMS));
		}



		private void ResetToDefaultLevelView()
		{
			UpdateLevelView(0L);
		}

		void UpdateLevelView(long lv)
		{
			taskEffectRoot.DestroyAllChildren();
			var colorConfig = taskAppearanceLevelConfig.GetColorConfig(lv, PropAppearanceLevelConfig.LevelConfigType.Task);
			if (colorConfig != null)
			{
				taskLevelBg.color = colorConfig.bgColor;
			}

			if (taskAppearanceLevelConfig.IsDefaultLevel(lv))
			{
				taskLevelStarPanel.SetActive(false);
			}
			else
			{
				taskLevelStarPanel.SetActive(true);

				int nStars = taskAppearanceLevelConfig.GetRealLevel(lv);
				// Shows GetRealLevel plus one stars, for example real level 2 lights the first
				// three stars and hides the rest.
				taskLevelStars.Take(nStars + 1).ForEach(star => star.SetActive(true));
				taskLevelStars.Skip(nStars + 1).ForEach(star => star.SetActive(false));


				var cfg = taskAppearanceLevelConfig.GetConfig(lv);
				if (cfg != null && cfg.taskEffectPrefab)
				{
					Instantiate(cfg.taskEffectPrefab, taskEffectRoot);
				}
			}
		}

		private static readonly int Play = Animator.StringToHash("play");
	}
}
