/*
 * Shows a broadcast as a scrolling marquee. UpdateView runs its steps in order: it activates the
 * object, enables or disables the button depending on whether a click action is given, and awaits
 * the in-animation. It then scrolls the message the requested number of times, awaits the
 * out-animation, and deactivates the object.
 */
using Components.User;
using Nornerio.CoreData.Events;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Threading.Tasks;
using Components.UIAnimation;
using DOTweenAnimation = DG.Tweening.DOTweenAnimation;
using DG.Tweening;
using UnityEngine.Events;
using ViewComponents.Runtime.Script.Ext;

namespace Components.ServerEvent {
	public class BroadcastView : ModelingView<BroadcastView.Model> {
		[Serializable]
		public class Model {
			public string message;
			public long effectLevel;
			public int cycleCount = 1;
			public UserData userOfFrom;
			public ServerEventShowStyle showStyle;
			public UnityAction onClick;
		}

		[SerializeField]
		private UIAnimationInOutPlaylist uiAnim;

		[SerializeField]
		private RectTransform viewPort;

		[SerializeField]
		private Text broadcastText;

		[SerializeField]
		private Button button;

		[SerializeField]
		private float moveInViewPortDuration = 3f;

		[SerializeField]
		private float nextLoopDelay = 0.5f;

		private RectTransform broadcastTextRectT;


		private void Awake() {
			broadcastTextRectT = broadcastText.GetComponent<RectTransform>();
			broadcastText.gameObject.SetActive(false);
			
			// The in-animation starts from its initial state, and the text stays hidden until a
			// marquee starts.
			uiAnim.ResetToStartStateIN();
		}

		
		public override async Task UpdateView(Model model) {
			gameObject.SetActive(true);
			
			if(model.onClick != null) {
				button.interactable = true;
				button.onClick.SetListener(model.onClick);
			}
			else {
				button.interactable = false;
			}

			await WaitForTeenFinish(uiAnim.PlayIn().tween);
			
			var teen = RunMarquee(model.message, model.cycleCount);
			await WaitForTeenFinish(teen);

			await WaitForTeenFinish(uiAnim.PlayOut().tween);
			gameObject.SetActive(false);
		}


		private async Task WaitForTeenFinish(Tween teen) {
			// Polls with one-millisecond delays until the tween stops playing, so the await ends
			// once the tween completes or is killed.
			while(teen.IsPlaying()) {
				await Task.Delay(1);
			}
		}

		private Tween RunMarquee(string message, int cycleCount) {
			broadcastText.text = message;
			broadcastText.gameObject.SetActive(true);

			var startX = viewPort.sizeDelta.x;			// begins at the edge of viewport.
			var endX = -broadcastText.preferredWidth;	// ends after text fully outside of viewport.
			var startPos = broadcastTextRectT.anchoredPosition.WithNewX(startX);
			broadcastTextRectT.anchoredPosition = startPos;

			// The speed is fixed so that crossing one viewport width takes moveInViewPortDuration.
			// For example, with a viewport 600 wide, text 300 wide and 3 seconds, the text travels
			// 900, which gives 4.5 seconds.
			var duration = Mathf.Abs(endX - startX) / startX * moveInViewPortDuration;

			// Each loop scrolls linearly, pauses for nextLoopDelay, then snaps the text back to
			// the start; the whole sequence repeats cycleCount times.
			return DOTween.Sequence()
				.Append(broadcastTextRectT.DOAnchorPosX(endX, duration)
					.SetEase(Ease.Linear))
				.AppendInterval(nextLoopDelay)
				.AppendCallback(() => broadcastTextRectT.anchoredPosition = startPos)
				.SetLoops(cycleCount);
		}
	}
}
