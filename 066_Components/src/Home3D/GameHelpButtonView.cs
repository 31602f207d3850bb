/*
 * Shows or hides the help button from the model and binds its click to the model's onClick on each
 * update.
 */
using System;
using Components;
using Components.UI;
using UnityEngine;

namespace Home3D
{
	public class GameHelpButtonView : ModelingViewInTime<GameHelpButtonView.Model>
	{
		public class Model
		{
			public bool isShow;
			public Action onClick;
		}

		[SerializeField] private FlagView btn;

		protected override void UpdateModel(Model model, ref float timeTaken)
		{
			gameObject.SetActive(model.isShow);
			btn.SetSingleListener(() =>
			{
				model.onClick();
			});
		}
	}
}
