/*
 * Keeps one attached view per seat index (0 to 3) next to the player views. Models that carry an
 * index are forwarded to a view that is created on first use from the subclass prefab. That view
 * is placed under the player view parent for the current seat model and positioned from the
 * config. The seat model arrives through the other UpdateModel overload and is stored so that
 * later view lookups and placement can use it.
 */
using System.Collections.Generic;
using Common.GameModel.View;
using Components.PlayerInfo;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent {
	
	public abstract class AttachPlayerViewHub<T, U> : ModelingViewInTime<PlayerSeatModel, U>, IAttachToPlayerView
		where U : AttachPlayerViewModel<T> {
		[SerializeField]
		private GameObject playerViewRootObj;

		public IPlayerViewRoot PlayerViewRoot { get; private set; }

		[SerializeField]
		private AttachPlayerViewConfig config;

		[SerializeField]
		private QueueSchedulerGroup schedulerGroup;

		private readonly Dictionary<int, ModelingViewObservable<T>> views =
			new Dictionary<int, ModelingViewObservable<T>>();

		private PlayerSeatModel mSeatModel;


		protected abstract ModelingViewObservable<T> GetPrefab();
		
		
		private void Awake() {
			if(playerViewRootObj != null) {
				PlayerViewRoot = playerViewRootObj.GetComponent<IPlayerViewRoot>();
			}
		}
		

		protected override void UpdateModel(U model, ref float timeTaken) {
			// The model is dropped when the object is inactive or the subclass rejects it; it is
			// not queued for later.
			if(!gameObject.activeSelf || !IsValid(model.model)) {
				return;
			}

			var view = GetView(model.index);
			if(view != null) {
				// Each index gets its own scheduler, keyed by the index as a string, so queued
				// work for different seats stays apart.
				if(view is IScheduleable && schedulerGroup!=null) {
					(view as IScheduleable).SetScheduler(schedulerGroup.GetScheduler(model.index.ToString()));
				}
				view.UpdateModel(model.model);
			}
		}

		protected override void UpdateModel(PlayerSeatModel model, ref float timeTaken) {
			mSeatModel = model;
		}


		protected virtual bool IsValid(T model) {
			return true;
		}

		/// <param name="index">0 ~ 3.</param>
		private ModelingViewObservable<T> GetView(int index) {
			// An explicitly set or Awake-resolved root wins; otherwise the shared hub instance is
			// used.
			var playerViewRoot = PlayerViewRoot ?? PlayerViewHub.Instance;
			var parent = playerViewRoot?.getPlayerViewRoot(mSeatModel, index);

			if(parent == null) {
				DebugWrapper.LogErrorFormat("#AttachPlayerViewHub# no player view found! instance:{0}, index:{1}",
					GetType(),
					index);
				return null;
			}

			ModelingViewObservable<T> view = null;
			// Views are cached by index and never re-parented or repositioned afterwards, even if
			// the seat model changes later.
			if(!views.TryGetValue(index, out view)) {
				var prefab = GetPrefab();
				view = Instantiate(prefab);
				view.transform.SetParent(parent);
				view.transform.localScale = prefab.transform.localScale;
				view.transform.localRotation = prefab.transform.localRotation;
				view.transform.localPosition = Vector3.zero;

				view.gameObject.SetActive(true);

				views.Add(index, view);

				var transformConfigs = config.GetConfigByIndex(mSeatModel, index);
				if(transformConfigs != null) {
					var rt = view.transform as RectTransform;

					// Centering both anchors makes the configured position an offset from the
					// parent's center; it replaces the zero local position set above.
					rt.anchorMax = rt.anchorMin = Vector2.one * 0.5f;
					rt.anchoredPosition = transformConfigs.localPosition;
				}
			}


			return view;
		}


		[Cheers.ClickMe]
		private void Test_ClearAll() {
			// Clearing the cache as well means the next model for an index creates a fresh view.
			views.ForEach(v => {
				Destroy(v.Value.gameObject);
			});
			views.Clear();
		}


		public void SetPlayerViewRoot(IPlayerViewRoot playerViewRoot) {
			PlayerViewRoot = playerViewRoot;
		}
	}
	
}
