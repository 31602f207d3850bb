/*
 * Plays a box-opening reward reveal. It hides scene objects, moves the shown prop to the use
 * anchor, swaps to the reward camera and plays the open timeline. It then shows rewards in groups
 * of up to three, each with the pop timeline, and finally plays the close timeline. All steps
 * chain into one DOTween sequence with id `this`; its `onKill` clears pops, restores the main
 * camera and calls `onShowDone`. Empty rewards call `onShowDone` at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Components;
using Components.Cam;
using Components.Prop;
using Components.Prop.Extension;
using DG.Tweening;
using Generic;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Serialization;

namespace Components.Prop.View
{
	public class PropUseSuccView : ModelingViewInTime<PropUseSuccView.Model>
	{
		[Serializable]
		public struct Model
		{
			public PropertyReward[] rewards;
			public Action onShowDone;
		}

		[Header("开关箱子")]
		public PlayableDirector animOpen;
		public PlayableDirector animClose;
		public Transform anchorPropShow;
		public Transform anchorPropUse;
		public Camera rewardCamera;
		public GameObject[] hideObjs;
		public GameObject goFxCloud;
		public float tFxCloud;

		[Header("弹奖励")]
		public PropAndRewardObjectConfig apprConfig;
		public PlayableDirector animPop;
		public TransformArray[] popAnchors;

        public UnityEngine.TextMesh m_RewardsTipsText;
        public float openBoxSoundDelay = 0.1f;
        public Color cHighlight;
        int oncePopCount = 3;
		List<PropAndRewardObject> popNow = new List<PropAndRewardObject>();
		
		protected override void UpdateModel(Model model, ref float timeTaken)
		{
			// Killing the previous reveal fires its `onKill`, so that model's `onShowDone` still
			// runs.
			DG.Tweening.DOTween.Kill(this);

			if (model.rewards.IsNullOrEmpty())
			{
				model.onShowDone.Invoke();
				return;
			}

			ShowWithOpenBox();
			PlayTimeLine(animOpen);
			var seq = DOTween.Sequence()
				.SetId(this)
				.AppendInterval((float)animOpen.duration);
			// 打开动画播完再给套牌
			for (int rewardIdx = 0; rewardIdx < model.rewards.SafeLength(); rewardIdx += oncePopCount)
			{
				// The callback captures this group's start index when the sequence is built.
				seq.AppendCallback(ShowWithRewardPop(model.rewards, rewardIdx, oncePopCount))
					.AppendCallback(() => PlayTimeLine(animPop))
					.AppendInterval((float)animPop.duration);
			}
			seq.AppendCallback(ShowWithCloseBox)
				.AppendCallback(() => PlayTimeLine(animClose))
				.AppendInterval((float)animClose.duration)
				.onKill = () =>
				{
					ClearPops();
					ShowWhenClose();
					model.onShowDone.Invoke();
				};
		}

		void PlayTimeLine(PlayableDirector playable)
		{
			// Rewinding to 0 then stopping and evaluating restarts the timeline from its first
			// frame.
			playable.time = 0;
			// 这两行确保第一帧符合预期
			playable.Stop();
			playable.Evaluate();
			playable.Play();
		}
		
		void ShowWithOpenBox()
		{
			Array.ForEach(hideObjs, obj => obj.SetActive(false));
			PlayOpenBoxSound();
			ShowCloud(true, tFxCloud);
			anchorPropUse.DestroyAllChildren();
			// An existing displayed prop is moved, keeping its world position, then tweened to the
			// anchor origin; otherwise a default `Property` object is created.
			if (anchorPropShow.childCount > 0)
			{
				var tr = anchorPropShow.GetChild(0);
				tr.SetParent(anchorPropUse, true);
				tr.transform.localScale = Vector3.one;
				tr.DOLocalMove(Vector3.zero, 0.3f);
			}
			else
			{
				apprConfig.CreateProp(new Nornerio.CoreData.Prop.Property(), anchorPropUse);
			}

			rewardCamera.gameObject.SetActive(true);
			// The reward camera replaces the main camera until `ShowWhenClose` runs from `onKill`.
			CameraManager.main.gameObject.SetActive(false);
		}

		void ShowWithCloseBox()
		{
			Array.ForEach(hideObjs, obj => obj.SetActive(true));
			ShowCloud(false, tFxCloud);
		}

		void ShowWhenClose()
		{
			rewardCamera.gameObject.SetActive(false);
			CameraManager.main.gameObject.SetActive(true);
		}

		void PlayOpenBoxSound()
		{
			// This sequence has no id, so killing by `this` does not cancel the sound.
			DOTween.Sequence().AppendInterval(openBoxSoundDelay).AppendCallback(() =>
			{
				GamePropAudioSources.instance().PlayOpenBoxSound();
			});
		}

		void ShowCloud(bool show, float time)
		{
			// Cloud tweens use their own id, so killing them leaves the main reveal sequence
			// running; ShowCloud is called from inside that sequence.
			DG.Tweening.DOTween.Kill(goFxCloud);
			DOTween.Sequence()
				.SetId(goFxCloud)
				.SetDelay(time)
				.AppendCallback(() => goFxCloud.SetActive(show));
		}

		TweenCallback ShowWithRewardPop(PropertyReward[] rewards, int start, int step)
		{
			return () =>
			{
				ClearPops();
				// The size of this group; for example, 7 rewards with start 6 give min(3, 1) = 1.
				int last = Math.Min(step, rewards.Length - start);
				var sb = new StringBuilder();
				for (int shown = 0; shown < last; ++shown)
				{
					var reward = rewards[start + shown];
					// The anchor row is chosen by group size minus one, so 2 rewards use
					// `popAnchors[1][0]` and `popAnchors[1][1]`.
					var anchor = popAnchors[last - 1][shown];
					popNow.Add(apprConfig.CreateReward(reward, anchor));
					if (shown != 0)
						sb.Append(" + ");
					// Highlighted reward names are joined with " + " into the tip text.
					sb.Append(Generic.UIUtils.WrapColor(reward.GetName(), cHighlight));
				}
				m_RewardsTipsText.text = sb.ToString();
			};
		}

		void ClearPops()
		{
			// Destroys the current group's reward objects before the next group or at the end.
			popNow.ForEach(p => UnityEngine.Object.Destroy(p.gameObject));
			popNow.Clear();
		}
    }
}
