/*
 * Shows a task progress panel only when the model's effect type matches the type configured on
 * this instance; otherwise the object deactivates itself. While active, it fires the
 * before-refresh callback and shows the board. It then awaits TaskProgressView's show, countdown
 * and hide cycle, hides the board, and fires the after-refresh callback.
 */
using System;
using System.Threading.Tasks;
using ViewComponents;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Prop;
using Common.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Components.ServerEvent
{
	public class TaskProgressEventView : ModelingView<TaskProgressEventView.Model>
	{
		[SerializeField] TaskEffectType effectType;
		[SerializeField] TaskProgressView taskProgressView;
		[SerializeField] float autoCloseCountDown;

		[SerializeField] UI.FlagView closeBtn;
		[SerializeField] GameObject taskUIBoard;

		void Awake()
		{
			// The close button zeroes the countdown, so the awaited cycle in UpdateView ends
			// early.
			closeBtn.SetSingleListener(taskProgressView.CloseImmediately);
		}

		[Serializable]
		public class Model
		{
			public TaskProgressModel taskProgressModel;

			public Action onBeforeRefreshView, onAfterRefreshView;

			/// <summary>
			/// A null taskProgressModel counts as DefaultEvent, so a view set to that type still
			/// activates and passes null on, which only plays the out animation.
			/// </summary>
			public TaskEffectType TaskEffectType =>
				taskProgressModel?.EffectType ?? TaskEffectType.DefaultEvent;

			public Property property;
		}

		public override async Task UpdateView(Model model)
		{
			if (model.TaskEffectType != effectType)
			{
				gameObject.SetActive(false);
				return;
			}

			gameObject.SetActive(true);


			model.onBeforeRefreshView?.Invoke();
			taskUIBoard.SetActive(true);
			await taskProgressView.UpdateViewWithAutoClose(model.taskProgressModel, autoCloseCountDown);
			taskUIBoard.SetActive(false);
			model.onAfterRefreshView?.Invoke();
		}
	}
}
