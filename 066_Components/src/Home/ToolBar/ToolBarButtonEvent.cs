/*
 * Forwards clicks on a toolbar button to OnButtonClickEvent and shows the background while the
 * pointer hovers. PlayTipsAni and StopTipsAni force the same hover state and drive the Animator
 * triggers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Home.ToolBar
{
	[RequireComponent(typeof(Animator))]
	public class ToolBarButtonEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		// button
		[SerializeField] private GameObject m_Background;
		[SerializeField] private Button m_Button;

		public UnityEngine.Events.UnityEvent OnButtonClickEvent = new();

		// UI Tips and Animations
		private Animator m_TipsAni;
		/// <summary>
		/// While set, pointer events leave the background alone, so real hovering cannot cancel a
		/// playing tip.
		/// </summary>
		private bool m_PlayingTipsAni;

		void Start()
		{
			m_TipsAni = GetComponent<Animator>();
			m_Button.onClick.AddListener(() => { OnButtonClickEvent.Invoke(); });
		}

		public void PlayTipsAni()
		{
			if (m_TipsAni == null)
			{
				return;
			}

			// The background is shown before the flag is set, because OnPointerEnter ignores calls
			// once the flag is on.
			OnPointerEnter(null);
			m_PlayingTipsAni = true;
			m_TipsAni.SetTrigger("PointerEnter");
		}

		public void StopTipsAni()
		{
			if (m_TipsAni == null)
			{
				return;
			}

			// The flag is cleared first, since OnPointerExit returns early while a tip animation is
			// playing.
			m_PlayingTipsAni = false;
			OnPointerExit(null);
			m_TipsAni.SetTrigger("PointerExit");
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			if (m_PlayingTipsAni)
			{
				return;
			}

			if (m_Background != null && !m_Background.activeSelf)
			{
				m_Background.SetActive(true);
			}
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			if (m_PlayingTipsAni)
			{
				return;
			}

			if (m_Background != null && m_Background.activeSelf)
			{
				m_Background.SetActive(false);
			}
		}
	}
}
