/*
 * Shows the game's short name and version from the model's config and hides the whole view when no
 * config is set.
 */
using System;
using Components;
using static Common.GameConfig;
using UnityEngine;
using UnityEngine.UI;

namespace Home3D
{
	public class GameTitleVersionView : ModelingViewInTime<GameTitleVersionView.Model>
	{
		public class Model
		{
			public ConfigBase cfg;

		}

		[SerializeField] private Text titleTxt;
		[SerializeField] private Text versionTxt;

		protected override void UpdateModel(Model model, ref float timeTaken)
		{
			if (model.cfg == null)
			{
				gameObject.SetActive(false);
				return;
			}
			gameObject.SetActive(true);
			titleTxt.text = model.cfg.ShortGameName;
			versionTxt.text = model.cfg.Version;
		}
	}
}
