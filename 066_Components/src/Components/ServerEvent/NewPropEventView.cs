/*
 * Shows a newly received prop in a panel. It fills the title and task texts, wires the optional
 * use and close buttons, spawns the prop's 3D model, then plays a show animation and a haptic
 * pulse. It then waits for the animator to reach a closing state, cleans up and reports whether
 * the prop was used. UpdateModel passes on at once any model whose effect mode differs from this
 * view's, so each instance serves one mode.
 */
using System;
using System.Collections;
using Components;
using Components.Attributes;
using Components.DataCenter;
using Components.Prop;
using Components.Prop.View;
using Components.ResourceDatabase;
using Components.ServerEvent.View;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent
{
public class NewPropEventView : ModelingViewObservable<NewPropEventModel>
{
	public NewPropEventView()
	{
	}

    [SerializeField]
	PropEffectMode propEffectMode;

	[SerializeField]
	Transform Prop3dRoot;

	[SerializeField]
	Text textTitle;

	[AllowNone, SerializeField]
	Text textTask;

	[SerializeField]
	Animator animator;
	[SerializeField]
	PropAndRewardObjectConfig PropSeedConfig;

	[SerializeField]
	FlagView vUse;
	[AllowNone, SerializeField]
	FlagView vUseDirectly;
	[AllowNone, SerializeField]
	FlagView vClose;

	[SerializeField]
	string showAnim, showCanUseAnim, closeAnim, closeFastAnim;

	[SerializeField, AllowNone]
	AudioTag[] playAudio;

	public override void UpdateModel(NewPropEventModel model, Action onComplete)
	{
		if (propEffectMode != model.propEffectMode)
		{
			onComplete?.Invoke();
			return;
		}

		StartCoroutine(Show(model, onComplete));
	}

	private string titleFormat="{0}";
	private string taskFormat = "{0}";
	IEnumerator Show(NewPropEventModel model, Action onComplete)
	{
		textTitle.text = string.Format(titleFormat, model.Property.name);

		if(textTask != null)
		{
			// Prefers the task addition's title and falls back to the task prop name; either may
			// be null.
			textTask.text = string.Format(taskFormat, model.TaskProgress?.taskAddition?.title ?? model.TaskProgress?.taskPropName);
		}

		// a tag indicating fast close
		bool fireCloseFast = false;
		bool isPropUsed = false;

		if (playAudio != null && playAudio.Length > 0)
		{
			App.AudioManager.PlayOneShot(playAudio);
		}
		// Every button sets fireCloseFast, so the loop below ends on the fast-close state instead
		// of waiting for the normal close.
		vUse.Show(model.canUse)
		.SetSingleListener(()=> {
			isPropUsed = true;
			fireCloseFast = true;
			animator.Play(closeFastAnim);
			vUse.Show(false);
			model.onClickProp(model.Property);
		});

		vUseDirectly?.Show(model.onUseDirectly != null)
		.SetSingleListener(() => {
			isPropUsed = true;
			fireCloseFast = true;
			animator.Play(closeFastAnim);
			model.onUseDirectly(model.Property);
		});

		vClose?.Show(model.onClose != null)
		.SetSingleListener(()=> {
			fireCloseFast = true;
			animator.Play(closeFastAnim);
			model.onClose();
		});

		var view = PropSeedConfig.CreateProp(model.Property, Prop3dRoot);
		var realShow = model.canUse? showCanUseAnim: showAnim;
		animator.Play(realShow);

		Vibrate(model.propEffectMode);

		bool hitShow = false;
		// Polls animator layer 0 once per frame. When no button was pressed, the normal close
		// state is only checked after the show state has been seen.
		AnimatorStateInfo currAnimatorStateInfo;
		while (true)
		{
			currAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
			if (fireCloseFast)
			{
				if (currAnimatorStateInfo.IsName(closeFastAnim)) break;
			}
			else if (hitShow)
			{
				if (currAnimatorStateInfo.IsName(closeAnim)) break;
			}
			else if (currAnimatorStateInfo.IsName(realShow))
			{
				hitShow = true;
			}
			yield return null;
		}
		// Waits one full length of the state that ended the loop, so that animation plays out
		// before the prop is destroyed.
		yield return new WaitForSeconds(currAnimatorStateInfo.length);

		Destroy(view.gameObject);

		// model.onComplete gets true only if a use button was pressed; the caller's callback runs
		// after it.
		model.onComplete?.Invoke(isPropUsed);
		onComplete?.Invoke();
	}

	void Vibrate(PropEffectMode propEffectMode)
	{
		switch (propEffectMode)
		{
			case PropEffectMode.Tip:
				MoreMountains.NiceVibrations.MMVibrationManager.Haptic(MoreMountains.NiceVibrations.HapticTypes.MediumImpact);
				break;
			case PropEffectMode.Window:
				MoreMountains.NiceVibrations.MMVibrationManager.Haptic(MoreMountains.NiceVibrations.HapticTypes.HeavyImpact);
				break;
			default:
				return;
		}
	}
}
}
