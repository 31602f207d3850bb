/*
 * Shows or hides a group of loading objects and an error tip in response to LoadingViewModel
 * updates. Models whose LoadingViewType differs from the one set on this view are ignored.
 */
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
	public class LoadingViewModel
	{
		public LoadingViewType LoadingViewType;
		public bool UpdateLoadingView;
		public bool ShowErrorTips;
		
		/// <summary>
		/// The default model has type None and hides loading; ShowErrorTips keeps its false
		/// default.
		/// </summary>
		public LoadingViewModel()
		{
			LoadingViewType = LoadingViewType.None;
			UpdateLoadingView = false;
		}
		public LoadingViewModel(LoadingViewType loadingViewType,bool updateLoadingView,bool showErrorTips =false)
		{
			LoadingViewType = loadingViewType;
			UpdateLoadingView = updateLoadingView;
			ShowErrorTips = showErrorTips;
		}
	}

	public class LoadingView : Components.ModelingViewInTime<LoadingViewModel>
	{
		[SerializeField]
		private GameObject[] visibleGOs;
		[SerializeField]
		private LoadingViewType loadingViewType;
		[SerializeField]
		private GameObject tipsGo;
		
		protected override void UpdateModel(LoadingViewModel model, ref float timeTaken)
		{
			if(model.LoadingViewType!=loadingViewType) 
				return;
			
			visibleGOs.ForEach(g => g.SetActive(model.UpdateLoadingView));
			// The tip is reset to hidden on every matching update and turned on only when
			// ShowErrorTips is set.
			tipsGo.SetActive(false);
			if (model.ShowErrorTips)
			{
				tipsGo.SetActive(true);
			}
		}
	}
}
