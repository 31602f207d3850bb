/*
 * Shows the round score on a board. Each new score gets a fresh text cloned from a hidden template
 * and styled by its rank. The text is either swapped in at once or cross-faded against the
 * previous one inside a single DOTween sequence. UpdateModel is the entry point: it shows or hides
 * the board, builds the text, and for live updates chains the fade, a rank-up sound and a
 * highlight pass over child playlists. It returns the total seconds so the caller can wait.
 * _currentScoreText is the state shared by the fade, the ring placement and later updates.
 */
namespace SDH.View
{
    using Cheers;
    using Components;
    using Components.Attributes;
    using UIAnimation = Components.UIAnimation;
    using Components.Effects;
    using Components.UI;
    using DG.Tweening;
    using PokerGames.UI;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    [PrettyLog.Provider("SDH", "got score board", "red", "green")]
    public class GotScoreBoard : UIBehaviour
    {
        /// <summary>
        /// Template only: hidden after Awake and cloned once per score by MakeScoreText, so it must
        /// carry a UIAnimationInOutPlaylist.
        /// </summary>
        [SerializeField] private Text _txtGotScorePrefab;
        /// <summary>
        /// may be the whole board, or ribbon
        /// </summary>
        [SerializeField] private UIAnimation.UIAnimationInOutPlaylist _showAnims;
        /// <summary>
        /// Activated only by a RiceBurger-or-higher update and hidden again when its tween
        /// completes; the highlight pass skips it whenever it is inactive.
        /// </summary>
        [SerializeField] private UIAnimation.UIAnimationPlaylist _ringAnims;
        [SerializeField] private RankTextStyle[] _rankStyles;

        /// <summary>
        /// The score text now on screen, or null before the first score; every update replaces it
        /// and destroys the previous one.
        /// </summary>
        private UIAnimation.UIAnimationInOutPlaylist _currentScoreText;

        private GameObject view
        {
            get { return _showAnims != null ? _showAnims.gameObject : this.gameObject; }
        }

        protected override void Awake()
        {
            base.Awake();
            _txtGotScorePrefab.text = "0";
            _txtGotScorePrefab.gameObject.SetActive(false);
            _ringAnims.gameObject.SetActive(false);
            view.SetActive(false);
        }

        public float Show(bool playAnim)
        {
            view.SetActive(true);
            if (playAnim && _showAnims != null)
            {
                return _showAnims.PlayIn().duration;
            }
            return 0f;
        }

        public float Hide(bool playAnim)
        {
            if (playAnim && _showAnims != null)
            {
                var result = _showAnims.PlayOut();
                result.tween.OnComplete(() => view.SetActive(false));
                return result.duration;
            }
            view.SetActive(false);
            return 0f;
        }

        public float UpdateModel(GotScoreView.Model model)
        {
            var score = model.score;
            var rank = model.rank;
            // Holds the negation of model.isHistory: true means a live update that animates, false
            // means a history replay that snaps to the final state.
            var isHistory = !model.isHistory;
            if (score < 0)
            {
                return Hide(isHistory);
            }
            var timeTaken = 0f;
            if (!view.activeSelf)
            {
                timeTaken = Show(isHistory);
            }

            var newScoreText = MakeScoreText(score, rank);
            var innerTimeTaken = 0f;
            if (isHistory)
            {
                // Delayed by the show time, so the score fades in only after the board has
                // appeared.
                var sequence = DOTween.Sequence().SetDelay(timeTaken);
                innerTimeTaken += PlayFadeScores(sequence, newScoreText);
                // The rank-up sound needs both a rank of RiceBurger or higher and a rank change in
                // this update.
                if (rank >= ScoreRank.RiceBurger && model.isRankChanged)
                {
                    SDHAudioSourceMgr.Instance?.PlayRankUp();
                }
                var zoomView = false;
                if (rank >= ScoreRank.RiceBurger)
                {
                    zoomView = true;
                    PrettyLog.Log("rank > playerWin1");
                    _ringAnims.gameObject.SetActive(true);
                }
                // Appended after the fade, so the returned total is show time, plus the longer of
                // the two fades, plus the longest highlight.
                sequence.Append(PlayViewHighlightAnims(zoomView, out float viewAnimTime));
                innerTimeTaken += viewAnimTime;
            }
            else
            {
                // History path: no tweens; the old text is destroyed at once and the new one takes
                // its place.
                if (_currentScoreText != null)
                {
                    GameObject.Destroy(_currentScoreText.gameObject);
                }
                _currentScoreText = newScoreText;
                _currentScoreText.gameObject.SetActive(true);
            }
            return timeTaken + innerTimeTaken;
        }

        /// <summary>
        /// Fades the new text in and the old one out together, after the score sound, and returns
        /// the longer duration. _currentScoreText switches before the tween runs, so the ring and
        /// later calls already see the new text.
        /// </summary>
        private float PlayFadeScores(Sequence tween, UIAnimation.UIAnimationInOutPlaylist newScoreText)
        {
            PrettyLog.Log("play fade scores");
            UIAnimation.UIAnimationInOutPlaylist old = null;
            if (_currentScoreText != null)
            {
                old = _currentScoreText;
            }
            var oldAnimTime = 0f;

            _currentScoreText = newScoreText;
            tween.AppendCallback(() => SDHAudioSourceMgr.Instance?.PlayGotScore());

            var inResult = newScoreText.PlayIn();
            var inAnimTime = inResult.duration;
            tween.Append(inResult.tween);
            if (old != null)
            {
                var outResult = old.PlayOut();
                oldAnimTime = outResult.duration;
                // Destroying on kill keeps the old text alive for its whole fade-out.
                tween.Join(outResult.tween.OnKill(() => Destroy(old.gameObject)));
            }
            return Mathf.Max(inAnimTime, oldAnimTime);
        }

        /// <summary>
        /// Plays every active UIAnimationPlaylist found under the board (zoomView goes to the
        /// search) in parallel; duration is the longest.
        /// </summary>
        private Tween PlayViewHighlightAnims(bool zoomView, out float duration)
        {
            PrettyLog.Log("play board flash");
            var sequence = DOTween.Sequence();
            var animations = view.transform.GetComponentsInAllChildren<UIAnimation.UIAnimationPlaylist>(zoomView);
            duration = 0f;
            foreach (var animation in animations)
            {
                if (animation.gameObject.activeSelf)
                {
                    var result = animation.Play();
                    var tween = result.tween;
                    if (animation == _ringAnims)
                    {
                        SetRingAnim(tween);
                    }

                    sequence.Join(tween);
                    duration = Mathf.Max(duration, result.duration);
                }
            }
            return sequence;
        }

        /// <summary>
        /// On start, the ring moves to the current score text's position converted into the ring's
        /// coordinates, computed at that moment; on completion it hides itself.
        /// </summary>
        private Tween SetRingAnim(Tween ringAnim)
        {
            PrettyLog.Log("play ring fx");
            return ringAnim.OnStart(() =>
            {
                var posInView = UIUtility.CalcAnchoredPosOfRectTransform(
                    _currentScoreText.transform as RectTransform,
                    _ringAnims.rectTransform);
                _ringAnims.rectTransform.anchoredPosition = posInView;
            }).OnComplete(() => _ringAnims.gameObject.SetActive(false));
        }

        private UIAnimation.UIAnimationInOutPlaylist MakeScoreText(int score, ScoreRank rank)
        {
            var newScoreText = GameObject.Instantiate(_txtGotScorePrefab);
            newScoreText.gameObject.SetActive(true);
            newScoreText.transform.SetParent(view.transform, false);
            newScoreText.rectTransform.anchoredPosition =
                _txtGotScorePrefab.rectTransform.anchoredPosition;

            newScoreText.text = score.ToString();
            SetRankStyle(rank, newScoreText);

            var anim = newScoreText.GetComponent<UIAnimation.UIAnimationInOutPlaylist>();
            anim.InitializeAnimations();
            return anim;
        }

        private RankTextStyle FindRankStyle(ScoreRank rank)
        {
            return _rankStyles.FirstOrDefault(rc => rc.rank == rank);
        }

        /// <summary>
        /// With no style for the rank, an error is logged and the text keeps the template's look. A
        /// three-color vertical gradient takes all three colors and a dirty mesh so it redraws;
        /// otherwise only the middle color is applied.
        /// </summary>
        private void SetRankStyle(ScoreRank rank, Text text)
        {
            var style = FindRankStyle(rank);
            if (style == null)
            {
                PrettyLog.Error("没有为分数档位'{0}'设置样式", rank);
                return;
            }

            var gradient = text.GetComponent<TextVerticalGradient3Color>();
            if (gradient != null)
            {
                gradient.colorTop = style.color1;
                gradient.colorCenter = style.color2;
                gradient.colorBottom = style.color3;;
                text.SetVerticesDirty();
            }
            else
            {
                text.color = style.color2;
            }
            text.fontSize = style.fontSize;
        }

        /// <summary>
        /// Editor helper that parses clipboard text split on ';' into rank styles, skipping entries
        /// that fail to deserialize. Any clipboard with an entry replaces the whole array, so if
        /// nothing parses the styles become empty.
        /// </summary>
        [ContextMenu("Past rank styles")]
        public void PasteRankColors()
        {
            var text = GUIUtility.systemCopyBuffer;
            if (string.IsNullOrEmpty(text)) return;
            var strs = text.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (strs == null || strs.Length == 0) return;
            var readed = new List<RankTextStyle>();
            foreach (var str in strs)
            {
                var one = RankTextStyle.Deserialize(str);
                if (one == null)
                {
                    continue;
                }
                readed.Add(one);

            }
            _rankStyles = readed.ToArray();
        }
    }
}
