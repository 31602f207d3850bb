/*
 * Flattens a server TaskProgressEvent into the plain fields the progress view reads. The
 * constructor fills only the data fields. Callbacks, the detail anchor and the scroll container
 * are public fields that the caller assigns afterwards. Values taken from the optional
 * taskAddition become null when it is absent, except hideProgressBar, which falls back to false.
 * The view reads this object on each UpdateView, so changes made between updates show up on the
 * next refresh.
 */
using System;
using Components.UI;
using Components.UIAnimation;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Prop;
using UniRx;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Components.ServerEvent
{
	[Serializable]
	public class TaskProgressModel
	{
		public string TaskID;
		public string PropID;
		public string Title, Description, FinishDescription;

		/// <summary>
		/// The view treats Progress &gt;= Max as finished and prints them as "Progress/Max".
		/// </summary>
		public long Progress, Max;
		/// <summary>
		/// Milliseconds, compared against the server clock NowMsInPropSvr to build the countdown
		/// text.
		/// </summary>
		public long ExpiredTimeStampMs;
		public TaskEffectType EffectType;
		public string[] rewardSeeds;

		// 在suTaskView里面的层次，为0则为父任务，大于0则为字任务
		public int nestedLevel;

		/// <summary>
		/// The view shows the detail button only when this is set.
		/// </summary>
		public ShowDetailPanelHandle showDetailBtnOnClick;
		/// <summary>
		/// Subscribed on every UpdateView; each emitted prop's appearance level restyles the panel.
		/// </summary>
		public IObservable<Property> GetTaskProp;
		public Action<Exception> onGetTaskPropError;

		public bool isUnread;

		public TaskCategory taskCategory;

		public TaskCollect[] taskNumbers;
		public TaskReward[] taskRewards;
		public TaskFragmentStyle[] taskFragmentStyles;

		public Action ExchangeAction;
		public string exchangeButtonName;
		
		/// <summary>
		/// If this lies later than the server time, the view shows the start time instead of an
		/// expiry countdown.
		/// </summary>
		public long StartTimeStamp;
		public int UserFinished;
		public int MembersCount;
		public string ShareSeedId;
		/// <summary>
		/// UpdateViewWithAutoClose clears this before rendering.
		/// </summary>
		public Action TaskShareAction;

		public string PayFeedbackTitle;
		public Action OnGivePayFeedback;

		public string PayVerificationTitle;
		public DateTime lastVerifyPayDateTime; 
		public Action OnVerifyPay;
		public Func<bool> IsVerifyPaySupport;

		public TaskShowTag[] TaskShowTags;

		public bool hideProgressBar;
		public RichDescription[] descriptions;
		public ServerEventInteractionData interaction;

		public string miniTip;

		/// <summary>
		/// Receives the 3D masks of the button and description views that the panel spawns.
		/// </summary>
		public ScrollRectContainer scrollRectContainer;
		/// <summary>
		/// When set, it overrides the view's own anchor for placing the detail panel.
		/// </summary>
		public Transform detailAnchor;

		public TaskProgressModel(TaskProgressEvent taskData)
		{
			TaskID = taskData.eventAppName;
			PropID = taskData.taskPropId;
			// Falls back to the prop name when there is no addition or it has no title.
			Title = taskData.taskAddition?.title ?? taskData.taskPropName;
			Description = taskData.ToDescription();
			FinishDescription = taskData.taskAddition?.finishDescription;
			Progress = taskData.taskFinished;
			Max = taskData.taskTarget;
			ExpiredTimeStampMs = taskData.taskExpiredTimeStamp;
			rewardSeeds = taskData.taskRewardSeedIDs;
			// A copy taken at conversion time; later tree rebuilds do not change it.
			nestedLevel = taskData.NestedLevel;
			// Decides which TaskProgressEventView instance is allowed to display this model.
			EffectType = taskData.GetEffectType();

			taskCategory = taskData.taskCategory;
			taskRewards = taskData.taskRewards;
			taskNumbers = taskData.taskNumbers;
			taskFragmentStyles = taskData.taskFragmentStyles;
			exchangeButtonName = taskData.taskOperationName;
			
			StartTimeStamp = taskData.StartTimeStamp;
			UserFinished = taskData.UserFinished;
			MembersCount = taskData.MembersCount;
			ShareSeedId = taskData.ShareSeedId;
			
			PayFeedbackTitle = taskData.taskAddition?.payFeedbackInteraction?.Title;
			PayVerificationTitle = taskData.taskAddition?.payRecheckInteraction?.Title;

			TaskShowTags = taskData.taskAddition?.showTags;

			hideProgressBar = taskData.taskAddition?.hideProgressBar ?? false;
			descriptions = taskData.taskAddition?.descriptions;
			interaction = taskData.taskAddition?.interaction;

			miniTip = taskData.taskAddition?.miniTip;
		}
	}
}
