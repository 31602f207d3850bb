/*
 * Drives a player picker from a model. A model whose layout type differs from this view's is
 * ignored. Hide and ClearSelection act on the view or the list directly, and any other action
 * opens the view and rebuilds the player list. Each rebuild hands the users to the list, sets up
 * the paging and close buttons, and routes list selection changes back to the model's OnSelection
 * as profile data. The latest model is kept so that later selection events report to its callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Attributes;
using Components.User;
using Nornerio.Bamboo;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.User;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Random = UnityEngine.Random;

namespace Components.UI.PlayerList
{
	public class SelectPlayerModelingView : ModelingView<SelectPlayerModelingView.Model>
	{
		public class Model
		{
			public enum ActionType
			{
				Show,
				Hide,
				ClearSelection,
			}

			public PlayerListLayoutType ListLayoutType;
			/// <summary>
			/// 用于展示的备选user
			/// </summary>
			public IList<IUserInfoAdapter> UserInfos;
			/// <summary>
			/// 选择方式
			/// </summary>
			public SelectionMethod SelectionMethod;
			/// <summary>
			/// 当选择更新的时候调用
			/// </summary>
			public Action<IEnumerable<UserPropInfo>> OnSelection;

			public ActionType Action;

			public Action OnClickClose;

			public bool AutoDisableScroll;

			public static Model Hide(PlayerListLayoutType listLayoutType)
			{
				return new Model()
				{
					Action = ActionType.Hide,
					ListLayoutType = listLayoutType
				};
			}

			/// <summary>
			/// ListLayoutType is left at the enum's default, so only a view whose listLayoutType
			/// equals that default handles this model.
			/// </summary>
			public static Model ClearSelection()
			{
				return new Model
				{
					Action = ActionType.ClearSelection
				};
			}
		}

		[SerializeField]
		private PlayerListView _playerListView;
		
		[SerializeField]
		private Vector2 elementSize = new Vector2(100, 100);
		[SerializeField]
		private int viewPortSize = 6;
		
		[SerializeField]
		private Button btnPrev;
		[SerializeField]
		private Button btnNext;
		[SerializeField, AllowNone]
		private Button btnClose;

		[SerializeField, AllowNone]
		private Animator animator;
		
		[SerializeField]
		private PlayerListLayoutType listLayoutType;
		private Model _model;
		public override Task UpdateView(Model model)
		{
			if (model.ListLayoutType != listLayoutType)
			{
				return Task.CompletedTask;
			}
			
			if (model.Action == Model.ActionType.Hide)
			{
				gameObject.SetActive(false);
				return Task.CompletedTask;
			}
			
			if (model.Action == Model.ActionType.ClearSelection)
			{
				_playerListView.ClearSelection();
				return Task.CompletedTask;
			}
			
			gameObject.SetActive(true);
			if (animator != null)
			{
				animator.SetTrigger("appear");
			}
			// Stored before the list is built, since PostResult reads it whenever the list reports
			// a selection.
			_model = model;
				
			// Scrolling is turned off only when AutoDisableScroll is set and all users fit. With 6
			// slots, 4 users and AutoDisableScroll set, the list gets no scrolling and 4 slots.
			// With 10 users, it scrolls through 6 slots.
			var enableScroll = model.UserInfos.Count > viewPortSize || !model.AutoDisableScroll;
			_playerListView.Create(model.UserInfos,
				Mathf.Min(viewPortSize, model.UserInfos.Count), 
				elementSize, enableScroll,
				model.SelectionMethod);
			_playerListView.SelectionChanged = PostResult;
			_playerListView.ScrollPositionChanged = UpdateBtnStatus;

			// The paging buttons get listeners only when scrolling is enabled, and are hidden
			// otherwise.
			if (enableScroll)
			{
				btnPrev.onClick.SetListener(_playerListView.ScrollToPrevPage);
				btnNext.onClick.SetListener(_playerListView.ScrollToNextPage);
			}
			btnPrev.gameObject.SetActive(enableScroll);
			btnNext.gameObject.SetActive(enableScroll);

			// btnClose may be unassigned. When it is set, it is shown only if the model supplies a
			// close callback.
			if (btnClose != null)
			{
				if (model.OnClickClose == null)
				{
					btnClose.gameObject.SetActive(false);
				}
				else
				{
					btnClose.gameObject.SetActive(true);
					btnClose.onClick.SetListener(() => model.OnClickClose());	
				}
			}

			// Sets the initial interactable state of the paging buttons; after this, each scroll
			// change refreshes it.
			UpdateBtnStatus();
			
			return Task.CompletedTask;
		}

		private void UpdateBtnStatus()
		{
			btnNext.interactable = _playerListView.CanMoveNext();
			btnPrev.interactable = _playerListView.CanMovePrev();
		}

		private void PostResult()
		{
			_model.OnSelection?.Invoke(
				_playerListView.GetAllSelections().Select(s => s.PropInfo));
		}

		private void OnClickOk()
		{
			PostResult();
		}
		
		private void OnClickCancel()
		{
			// Cancelling reports an empty selection instead of the current one.
			_model.OnSelection?.Invoke(Enumerable.Empty<UserPropInfo>());
		}

		public void OnClickTestCreate()
		{
			Test();
		}

		public void OnClickTestDestroy()
		{
			_playerListView.Destroy();
		}
		
		#region Debug
		[ContextMenu("Test")]
		private void Test()
		{
			// Builds ten fake users under single selection and logs the selected user names.
			// Action and ListLayoutType keep their defaults, so this shows the list only when this
			// view's layout type is the enum default.
			UpdateView(new Model()
			{
				UserInfos = Enumerable.Range(1, 10)
					.Select(i =>
					{
						var ret = new TestUserInfoAdapter()
						{
							PropInfo = new UserPropInfo()
							{
								userName = $"test_user_{i}",
								nickName = $"test_nick_{i}",
								avatarGender = i % 2 == 0 ? StoredAvatarGenderType.Female : StoredAvatarGenderType.Male
							},
						
							LatestActivity = new UserActivity()
							{
								UserName = $"test_user_{i}",
								Type = (UserActivityType)(i % 2 == 0 ? 0 : 1),
								Location = new GameHyperlink()
								{
									gameType = (Nornerio.CoreData.Games.ServerGameType)(UnityEngine.Random.Range(1, 16)),
									serverName = "测试倍场"
								}
							},
							
							NewMessageCount = 2
						};

						return ret;
					})
					.Cast<IUserInfoAdapter>()
					.ToArray(),
				SelectionMethod = SelectionMethod.Single,
				OnSelection = ret =>
				{
					Debug.Log($"selected: {ret.Select(i => i.userName).Format(", ")}");
				}
			});
		}

		private class TestUserInfoAdapter : IUserInfoAdapter
		{
			public UserPropInfo PropInfo { get; set; }
			public UserActivity LatestActivity { get; set; }
			public long NewMessageCount { get; set; }
		}
		#endregion
	}
}
