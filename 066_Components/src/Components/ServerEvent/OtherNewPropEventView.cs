/*
 * Plays the announcement for a prop another player received: a title, a name and a row of buttons
 * built from the model. The prop's 3D model is shown during a show/hide animation. An optional
 * reward effect then runs to completion before the coroutine ends. Props whose seed id is already
 * in the showed set are skipped. Disabling the view destroys any reward effect still playing.
 */
using System;
using System.Collections;
using System.Linq;
using Common;
using Components;
using Components.Attributes;
using Components.DataCenter;
using Components.Prop;
using Components.Prop.View;
using Components.Prop.Extension;
using Components.ServerEvent.View;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;
using Nornerio.CoreData.Hyperlink.Extends;
using System.Collections.Generic;

namespace Components.ServerEvent
{
public class OtherNewPropEventView : QueueHandledView<OtherNewPropEventModel>
{
	[SerializeField] string animStateShow = "DaoJuMessageManager";
	[SerializeField] string animStateHide = "DaoJuMessageClose";

	[SerializeField]
	private Transform Prop3dRoot;

	[SerializeField]
	private Text textTitle;
	[SerializeField]
	private Text propName;

	[SerializeField]
	private Animator animator;
	[SerializeField]
	private PropAndRewardObjectConfig PropSeedConfig;
	[SerializeField]
	private PropRewardEffectView rewardEffectViewPrefab;

	[Header("按钮预设")]
	[SerializeField]
	[AllowNone]
	FlagView buttonView;

	[Header("按钮根节点")]
	[SerializeField]
	[AllowNone]
	Transform buttonRoot;

	[Header("动画音效")]
	[SerializeField]
	[AllowNone]
	AudioClip audioClip;

	// ================================================================================
	#region 动画状态哈希

	int animStateShowHash;
	int animStateHideHash;

	#endregion
	// ================================================================================

	#region 产生奖励内容的组件

	PropRewardEffectView rewardEffectView;

	#endregion

	#region Mono生命周期

	void Awake()
	{
		// Hashed once here so the strings are not converted on every play.
		animStateShowHash = Animator.StringToHash(animStateShow);
		animStateHideHash = Animator.StringToHash(animStateHide);
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		if (rewardEffectView != null)
		{
			Destroy(rewardEffectView.gameObject);
			rewardEffectView = null;
		}
	}

	#endregion

	#region 更新UI

	protected override IEnumerator DoUpdateModel(OtherNewPropEventModel model, Action onComplete)
	{
		if (App.database.ShowedPropIds.Contains(model.Property.propSeed.seedId))
		{
			yield break;
		}

		// ========================================
		textTitle.text = model.Message;
		if (propName != null)
		{
			propName.text = model.Property.name ?? "";
		}
		
		SetInteractions(model);
		var view = PropSeedConfig.CreateProp(model.Property, Prop3dRoot);
		// Moves the spawned model onto Prop3dRoot's layer so it renders with that root.
		view.gameObject.SetLayerRecursively(this.Prop3dRoot.gameObject.layer);
		// The base class runs show, wait and hide, using the model's Duration and the clip.
		yield return PlayAndWait(animator, animStateShowHash, animStateHideHash, audioClip, model.Duration);
		Destroy(view.gameObject);

		if (rewardEffectViewPrefab != null)
		{
			// Spawned as a child at the local origin with no rotation, keeping the prefab's scale.
			// It is kept in the field so OnDisable can destroy it if the view is switched off
			// mid-effect.
			rewardEffectView = Instantiate(rewardEffectViewPrefab);
			rewardEffectView.transform.SetParent(this.transform);
			rewardEffectView.transform.localPosition = Vector3.zero;
			rewardEffectView.transform.localScale = rewardEffectViewPrefab.transform.localScale;
			rewardEffectView.transform.localRotation = Quaternion.identity;

			// The coroutine waits frame by frame until the effect's callback sets isFinish.
			var isFinish = false;
			rewardEffectView.UpdateModel(
				new PropRewardEffectView.Model() {
					userName = model.UserName,
					prop = model.Property,
					isExcludeSeedRewardType = true,
					updateRewardLayer = true,
					isPlayGetRewardSound = false,
				},
				() => {
					isFinish = true;
				});
			while (!isFinish)
			{
				yield return null;
			}
			Destroy(rewardEffectView.gameObject);
			rewardEffectView = null;
		}
	}

	private void SetInteractions(OtherNewPropEventModel model)
	{
		// Needs both the prefab and the root; otherwise existing buttons are left untouched. Old
		// buttons are cleared first so repeated events never pile them up, and each button model
		// gets one button showing its title.
		if(buttonRoot == null || buttonView == null) return;
		buttonRoot.DestroyAllChildren();

		if (!model.buttonModels.IsNullOrEmpty())
		{
			foreach (var button in model.buttonModels)
			{
				Instantiate(buttonView, buttonRoot)
				.Show(button.Title, false)
				.SetSingleListener(() => {
					button.OnClick?.Invoke();
				});
			}
		}
	}

	protected override void HandleFinish()
	{
		
	}

	#endregion
}
}
