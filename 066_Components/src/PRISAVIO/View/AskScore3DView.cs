/*
 * Drives a 3D score-calling panel from a model. Each update either hides the panel, or rebuilds a
 * grid of score buttons and a pass button, marks which scores are out of reach, and scales the
 * panel in. UpdateModel is the single entry point. It calls CreateScoreModel to spawn the buttons
 * into m_ScoreItems, then ShowScorePressedState to restyle that same list, so both must step
 * through scores in the same descending order. While the panel is shown, it also moves the local
 * player's hand to a tighter layout and applies the shared countdown layout under the key
 * "ask-score-3d"; reset puts both back.
 */
using DG.Tweening;
using SDH.View;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PRISAVIO.View
{
	[ExecuteInEditMode]
	public class AskScore3DView : Components.ModelingViewInTime<AskScore3DView.Model>
	{
		[Serializable]
		public class Model
		{
			public bool isTempHide;
			public bool isReset;
			public bool isFirstAsk;

			public bool isSelf;

			public int maxScore;
			public int askedScore;
			public bool mustAsk;
			public Action<int> onAsk;
			public bool isHistory;
		}
        [Serializable]
        public class ScoreSetting
        {
            public int MaxScore;
            public int MinScore;
            public int Interval;
            public int Column;
            public Vector2 Space;
        }

        /// <summary>
        /// Reads CurrentInstance on every access instead of caching it, so it uses whichever layout
        /// changer is current when the call is made.
        /// </summary>
        private Components.CountDown.CountDownLayoutChanger m_countDownLayoutChanger => Components.CountDown.CountDownLayoutChanger.CurrentInstance;
        [SerializeField] private Transform m_ViewTrans;
		[SerializeField] private Transform m_AnchorTrans;
        [SerializeField] private ScoreSetting m_ScoreSetting;
		[SerializeField] private GameObject _scorePrefab;
		[SerializeField] private ScoreItem m_NotAskItem;
        [Components.Attributes.AllowNone]
        [SerializeField] private Components.Card.Layout.GroupLinearLayout m_SelfCardLayout;
        [Components.Attributes.AllowNone]
        [SerializeField] private Components.Card.CardArea m_SelfHandCardArea;
        [Components.Attributes.AllowNone]
        [SerializeField] private Transform m_SelfHandTrans;
        /// <summary>
        /// The Init margin and hand position are restored on reset; the Temp pair is applied while
        /// the panel is open, pulling the hand back to make room for the panel.
        /// </summary>
        [SerializeField] private Vector3 m_LayoutInitRowMargin = new Vector3(0, -21, 0.7f);
        [SerializeField] private Vector3 m_LayoutTempRowMargin = new Vector3(0, -21, 0.55f);
        [SerializeField] private Vector3 m_SelfHandInitPos = new Vector3(0, 6.8f, -74.3f);
        [SerializeField] private Vector3 m_SelfHandTempPos = new Vector3(0, 6.8f, -81.35f);
        [SerializeField] private Vector3 m_ViewHideScale = Vector3.zero;
        [SerializeField] private Vector3 m_ViewNormalScale = new Vector3(0.11f, 0.11f, 0.11f);
        [SerializeField] private float m_ViewScaleTime = 0.5f;
        /// <summary>
        /// Sent through the callback when the pass button is pressed, and stored as that button's
        /// score.
        /// </summary>
        [SerializeField] private int PassScore = -1;
        [SerializeField] private Ease m_ViewToNormalEase;
        /// <summary>
        /// When false, the three self-hand fields marked AllowNone are never touched, so they may
        /// be left empty.
        /// </summary>
        [SerializeField] private bool changeSelfLayout = true;

        [SerializeField]
        private Transform audioSourceRoot;
        [SerializeField]
        private AudioSource audioSourcePrefab;
        [SerializeField]
        private AudioClip m_NotAskAudioClip;

        protected override void UpdateModel(Model model, ref float time)
        {

            // Temporary hide resets the countdown layout and hides the content but, unlike reset,
            // leaves the hand layout in its shifted position.
            if (model.isTempHide)
            {
                m_countDownLayoutChanger.Reset("ask-score-3d");
                transform.GetChild(0).gameObject.SetActive(false);
                return;
			}

			if (model.isReset)
			{
				m_countDownLayoutChanger.Reset("ask-score-3d");
                if (changeSelfLayout)
                {
                    m_SelfCardLayout.rowMargin = m_LayoutInitRowMargin;
                    m_SelfHandCardArea.ReSort();
                    m_SelfHandTrans.localPosition = m_SelfHandInitPos;
                }
                transform.GetChild(0).gameObject.SetActive(false);
                return;
			}

            transform.GetChild(0).gameObject.SetActive(true);
           

            m_countDownLayoutChanger.ApplyAskScoreLayout("ask-score-3d");
			if(changeSelfLayout)
			{
                m_SelfCardLayout.rowMargin = m_LayoutTempRowMargin;
                m_SelfHandCardArea.ReSort();
                m_SelfHandTrans.localPosition = m_SelfHandTempPos;
            }


            // Old buttons and their audio sources are destroyed before rebuilding, so repeated
            // updates don't pile up duplicates.
            m_AnchorTrans.DestroyAllChildren();
            audioSourceRoot.DestroyAllChildren();
            CreateScoreModel(model);

            if (!model.isHistory)
            {
                SDH.SDHAudioSourceMgr.Instance.PlayAskingScore();
            }

            AudioSource notAsk = Instantiate(audioSourcePrefab, audioSourceRoot);
            notAsk.gameObject.transform.position = m_NotAskItem.transform.position;
            notAsk.clip = m_NotAskAudioClip;
            m_NotAskItem.Show(new()
            {
                MustAsk = model.mustAsk,
                Score = PassScore,
                IsPass = true,
                Callback = model.onAsk,
                IsSelf = model.isSelf,
                AudioSource = notAsk
            });

            // For the local player the threshold is one step above the current max. With MaxScore
            // 100, Interval 5 and model.maxScore 80, tarScore is 85, so 100 to 85 show pressed and
            // 80 downwards stay pressable. For other players the asked score itself is the
            // threshold.
            int tarScore = 0;
			if(model.isSelf)
			{
				tarScore = model.maxScore + m_ScoreSetting.Interval;
			}
			else
			{
                tarScore = model.askedScore;
			}

            // A negative askedScore skips restyling and leaves the buttons as CreateScoreModel
            // built them: unpressed, but with IsSelf false, so none accept presses.
            if (model.askedScore >= 0)
            {
                ShowScorePressedState(tarScore, model.isSelf, model.onAsk);
            }

			PlayViewAnimation(m_ViewHideScale, m_ViewNormalScale, m_ViewToNormalEase, null);
        }

        private void PlayViewAnimation(Vector3 fromScale, Vector3 toScale, Ease changeType, Action callback)
        {
            // Stopping any running coroutine on this behaviour keeps an earlier scale-in from
            // fighting the new one, which restarts from fromScale.
            StopAllCoroutines();
            StartCoroutine(PlayViewAnimationCor(fromScale, toScale, changeType,callback));
        }

        private IEnumerator PlayViewAnimationCor(Vector3 fromScale, Vector3 toScale, Ease changeType, Action callback)
        {
            m_ViewTrans.localScale = fromScale;
            // Waits for the DOTween sequence to finish before invoking the callback.
            yield return DOTween.Sequence().Append(m_ViewTrans.DOScale(toScale, m_ViewScaleTime).SetEase(changeType)).WaitForCompletion();
            callback?.Invoke();
        }

        List<ScoreItem> m_ScoreItems = new List<ScoreItem>();
        /// <summary>
        /// Walks m_ScoreItems in creation order and recomputes each item's score from MaxScore
        /// downwards; an item is pressed when its score is at or above askedScore. No AudioSource
        /// is passed, so each item keeps the one it was given at creation.
        /// </summary>
        private void ShowScorePressedState(int askedScore, bool isSelf, Action<int> callback)
        {
			int score = m_ScoreSetting.MaxScore;
			for (int i = 0; i < m_ScoreItems.Count; i++)
			{
				bool isPressed = score >= askedScore ;
				m_ScoreItems[i].Show(new ScoreItem.Model()
				{
					Score = score,
					IsPressed = isPressed,
					IsSelf = isSelf,
					Callback = callback
				});
				score -= m_ScoreSetting.Interval;
			}
		}

        private void CreateScoreModel(Model model)
        {
			// A missing prefab or settings, or a zero Interval or Column (both divisors below),
			// returns before the item list is cleared.
			if (_scorePrefab == null)
			{
				return;
			}
			if (m_ScoreSetting == null)
			{
				return;
			}
			if (m_ScoreSetting.Interval == 0)
			{
				return;
			}
			if (m_ScoreSetting.Column == 0)
			{
				return;
			}

			m_ScoreItems.Clear();
			// Counts the scores from Max down to Min in Interval steps, then rounds the rows up.
			// Max 100, Min 60 and Interval 5 give 9 items; with 4 columns that is 3 rows, and the
			// last row holds one item before the break ends it.
			int total = (m_ScoreSetting.MaxScore - m_ScoreSetting.MinScore) / m_ScoreSetting.Interval + 1;
			int row = total % m_ScoreSetting.Column == 0 ? total / m_ScoreSetting.Column : total / m_ScoreSetting.Column + 1;
			int score = m_ScoreSetting.MaxScore;
			for (int i = 0; i < row; i++)
			{
				for (int j = 0; j < m_ScoreSetting.Column; j++)
				{
					if (i * m_ScoreSetting.Column + j >= total)
					{
						break;
					}
					GameObject instance = Instantiate(_scorePrefab);
					instance.transform.SetParent(m_AnchorTrans);

					instance.transform.localScale = Vector3.one;
					instance.transform.localEulerAngles = Vector3.zero;
					// Columns run along x and rows along negative z, with Space given in
					// hundredths of a local unit.
					instance.transform.localPosition = new Vector3(j * m_ScoreSetting.Space.x / 100, 0, -i * m_ScoreSetting.Space.y / 100);
					instance.SetActive(true);
					instance.name = score.ToString();

                    // Each button gets its own audio source, placed at the button's world
                    // position.
                    ScoreItem item = instance.GetComponentInChildren<ScoreItem>();

                    AudioSource askAudioSource = Instantiate(audioSourcePrefab, audioSourceRoot);
                    askAudioSource.gameObject.transform.position = instance.transform.position;
                    item.Show(new()
					{
						IsPressed = false,
                        IsSelf = false,
						MustAsk = false,
						Score = score,
						AudioSource =askAudioSource
					});
					score -= m_ScoreSetting.Interval;
					
					m_ScoreItems.Add(item);
				}
			}
		}
    }
}
