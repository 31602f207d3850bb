/*
 * Shows a toast-like message panel that slides in from above, stays for IdleTime seconds and
 * slides back out. A small state machine (showing, idle, hiding) and the doMoving coroutine drive
 * the motion; Close starts the hide only from the idle state, and when the hide finishes the
 * completion listeners get the box and callback object and the GameObject is destroyed. The static
 * helpers instantiate the prefab and fill in the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GameBase;

namespace Components
{
	public class MessageBox : MonoBehaviour
	{
		[System.Serializable]
		public class TMessageBoxEvents : UnityEngine.Events.UnityEvent<MessageBox, System.Object> {
		}
		/// <summary>
		/// Invoked once, at the end of the hide animation, with this box and m_Callback.
		/// </summary>
		public TMessageBoxEvents CompletionEvents = new TMessageBoxEvents ();

		public RectTransform        BoxTransform;
		public Text					TextMessage;
		public float 				AnimationTime = 0.2f;
		public float 				IdleTime = 8.0f;



		private System.Object		m_Callback;



		/// <summary>
		/// Counts seconds spent idle; Update closes the box once it reaches IdleTime.
		/// </summary>
		private float				m_ElapsedTime;
		private enum TMessageState {
			msNone = 0,
			msShowing,
			msIdle,
			msHiding
		};
		private TMessageState		m_State;
		/// <summary>
		/// Bumped whenever an animation starts; a running doMoving whose id no longer matches stops
		/// without touching position or state.
		/// </summary>
		private int 				m_SectionId = 0;

		const float	csInterval = 0.01f;

		// Use this for initialization
		void Start ()
		{
			m_State = TMessageState.msShowing;

			m_SectionId++;
			// Starts off-screen so the first frame does not show the box at its prefab position.
			BoxTransform.anchoredPosition = getHidingTarget ();

			StartCoroutine (doMoving (getHidingTarget (), getShowingTarget (), AnimationTime, TMessageState.msIdle, m_SectionId));
		}

		// Update is called once per frame
		void Update ()
		{
			if (m_State == TMessageState.msIdle) {
				m_ElapsedTime += Time.deltaTime;

				// With the default IdleTime of 8, the box starts hiding after about eight seconds
				// of idle frames.
				if (m_ElapsedTime >= IdleTime) {
					Close ();
				}
			}
		}

		IEnumerator doMoving(Vector2 src, Vector2 dst, float length, TMessageState target, int sectionId)
		{
			float		deltaTime = 0;
			// t = elapsed × factor; with AnimationTime 0.2, factor is 5, so 0.1 s elapsed gives t
			// = 0.5, halfway.
			float		factor = 1f / length;

			while (deltaTime < length && m_SectionId == sectionId) {
				yield return new WaitForSeconds (csInterval);

				if (m_SectionId == sectionId) {
					// Adds one frame's delta after each short wait; Lerp clamps t, so overshoot on
					// the last step stays at dst.
					deltaTime += Time.deltaTime;
					Vector3		temp = Vector3.Lerp (src, dst, deltaTime * factor);

					BoxTransform.anchoredPosition = temp;
				}
			}

			if (m_SectionId == sectionId) {
				// Snaps exactly to the target and only then switches state, so the idle timer
				// starts after the motion ends.
				BoxTransform.anchoredPosition = dst;
				m_State = target;

				// Only the hide animation ends in notifying listeners and destroying the object.
				if (m_State == TMessageState.msHiding) {
					if (CompletionEvents != null) {
						CompletionEvents.Invoke (this, m_Callback);
					}

					Destroy (gameObject);
				}
			}
		}

		Vector2		getShowingTarget()
		{
			return Vector2.zero;
		}

		Vector2		getHidingTarget()
		{
			float		height = BoxTransform.rect.height;

			// Offsets the box upward by its own height; e.g. a 120-high box hides at (0, 120).
			return Vector2.up * height;
		}

		protected virtual void		SetContent(string text, string title = "")
		{
			TextMessage.text = text;
		}

		public void OnButtonCloseClicked()
		{
			Close ();
		}

		public void Close()
		{
			// Ignored while showing or already hiding, so repeated calls cannot start a second
			// hide.
			if (m_State == TMessageState.msIdle) {
				m_SectionId++;

				m_State = TMessageState.msHiding;

				StartCoroutine (doMoving (getShowingTarget (), getHidingTarget (), AnimationTime, TMessageState.msHiding, m_SectionId));

				m_ElapsedTime = 0;
			}
		}


		public static MessageBox	ShowMessage(string text, UnityEngine.Events.UnityAction<MessageBox, System.Object> action = null, System.Object callback = null)
		{
			var		gameObj = PopupConfig.Instance.InstantiatePopup (PopupConfig.GetPopupPrefabName (SystemPopup.MessageBox));
			var		msgBox = gameObj.GetComponent<MessageBox>();

			msgBox.SetContent (text);
			msgBox.m_Callback = callback;

			if (action != null) {
				msgBox.CompletionEvents.AddListener(action);
			}

			return msgBox;
		}

		public static GameObject		ShowMessageWithTitle(string text, string title, UnityEngine.Events.UnityAction<MessageBox, System.Object> action, System.Object callback)
		{
            var msgBox = PopupConfig.Instance.InstantiatePopup (PopupConfig.GetPopupPrefabName (SystemPopup.MessageBox));
		    var comMsgBox = msgBox.GetComponent<MessageBox>();

            comMsgBox.SetContent(text, title);
            comMsgBox.m_Callback = callback;

			if (action != null) {
                comMsgBox.CompletionEvents.AddListener(action);
			}

            return msgBox;
		}

		public static void BadNetworkTips(System.Exception exp = null)
		{
		    Waiting.ClearInstance();
		    ShowMessage("网络异常，请稍后再试");
		}

        public static void SilentBadNetwork(System.Exception exp = null)
        {
            Waiting.ClearInstance();
        }

        public static void BadServerRespTips(string errorMsg = null)
        {
            Waiting.ClearInstance();
            ShowMessage(errorMsg ?? "服务器异常，请稍后再试");
        }

        public static void BadAuthenticationTips(string errorMsg = null)
        {
            Waiting.ClearInstance();
            ShowMessage(errorMsg ?? "身份认证异常");
        }
    }
}
