/*
 * Runs the bid-score board for one seat. Show plays the in animation, or switches the board on at
 * once, and then OnShown marks the board shown and plays the score animation. SetScore stores the
 * seat, score and multiplier and replays that same animation, which does nothing visible until the
 * board is shown. _showTween holds any running in or out transition, and _isShown only turns true
 * once showing has finished. The first score after the board appears flies in through _flyFx
 * before the score text and the multiplier show; later scores update in place.
 */
using Components;
using DG.Tweening;
using GameBase;
using Components.Effects;
using Components.UIAnimation;
using Components.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SDH.View {
    public class AskScoreBoard : UIBehaviour {

        [SerializeField] Text _txtScore;
        [SerializeField] Text _txtFlyScore;
        [SerializeField, AllowNone] Image _multiplierImage;
        [SerializeField] PopAndFlyEffect _flyFx;
        [SerializeField] UIAnimationPlaylist _scoreAnims;
        [SerializeField] UIAnimationInOutPlaylist _inOutAnims;
        /// <summary>
        /// Indexed by multiplier minus one, so multiplier 1 uses element 0 and multiplier 3 uses
        /// element 2.
        /// </summary>
        [SerializeField] Sprite[] _multiplierSprites;

        TSeatType _seat;
        PlayerScore _playerScore;
        int _multiplier;

        bool _isShown;

        /// <summary>
        /// Non-null only while an in or out transition is running, which is why Show and Hide both
        /// test it alongside _isShown.
        /// </summary>
        Tween _showTween;

        GameObject InOutTarget => _inOutAnims.gameObject;

        /// <summary>
        /// Starting with _txtScore inactive is what makes the first PlayScoreAnim take the fly-in
        /// branch.
        /// </summary>
        protected override void Awake() {
            InOutTarget.SetActive(false);
            _txtScore.gameObject.SetActive(false);
            _txtFlyScore.gameObject.SetActive(false);
            if(_multiplierImage != null) {
                _multiplierImage.gameObject.SetActive(false);
            }
        }

        public float Show(bool playAnim) {
            // A fully shown board returns 0 without replaying; a board midway through showing or
            // hiding goes on and restarts the transition.
            if(_isShown && _showTween == null) return 0;

            gameObject.SetActive(true);
            InOutTarget.SetActive(true);

            // Killing the old tween first keeps its OnComplete from running after this call and
            // overwriting the new state.
            StopShowTween();
            if(playAnim) {
                var anim = _inOutAnims.PlayIn();
                _showTween = DOTween.Sequence()
                    .Append(anim.tween)
                    .OnComplete(() => OnShown(true));
                // Returns only the in-animation length; the score animation starts from OnShown
                // after it ends.
                return anim.duration;
            } else {
                InOutTarget.SetActive(true);
                OnShown(false);
                return 0;
            }
        }

        void OnShown(bool playAnim) {
            // _isShown must be set before PlayScoreAnim, which returns early while it is false.
            _showTween = null;
            _isShown = true;
            PlayScoreAnim(playAnim);
        }

        public void Hide(bool playAnim) {
            // An inactive board, or one neither shown nor showing, ignores Hide, and its state is left as it is.
            if(!isActiveAndEnabled || (!_isShown && _showTween == null)) return;
            StopShowTween();
            if(playAnim) {
                // Deactivating the score text on completion makes the next Show fly the score in
                // again.
                _showTween = _inOutAnims.PlayOut().tween
                    .OnComplete(() => {
                        _showTween = null;
                        _isShown = false;
                        InOutTarget.SetActive(false);
                        _txtScore.gameObject.SetActive(false);
                        gameObject.SetActive(false);
                    });
            } else {
                _isShown = false;
                InOutTarget.gameObject.SetActive(false);
                _txtScore.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
        }

        void StopShowTween() {
            if(_showTween == null) return;
            _showTween.Kill();
            _showTween = null;
        }

        /// <summary>
        /// Returns the fly duration, or 0 when there is no fly; the multiplier image is hidden
        /// first and reshown by PlayMultiplier. A SetScore made mid-show only stores values here,
        /// and OnShown plays them later.
        /// </summary>
        float PlayScoreAnim(bool playAnim) {

            if(_multiplierImage != null) {
                _multiplierImage.gameObject.SetActive(false);
            }

            if(!_isShown) return 0;
            if(playAnim) {
                float flyDuration = 0;
                Sequence sequence = DOTween.Sequence();
                // The fly only runs when the score text is still hidden, meaning this is the first
                // score since the board appeared.
                if(!_txtScore.gameObject.activeSelf) {
                    //飞叫分
                    sequence.Append(_flyFx.Play(OnFlyStart, null))
                        .AppendCallback(() => {
                            _txtScore.gameObject.SetActive(true);
                        });
                    flyDuration = _flyFx.TotalDuration;
                }
                //叫分和倍率动画
                sequence.AppendCallback(() => {
                    PlayScoreChange(playAnim);
                    PlayMultiplier(playAnim);
                });
                // The score and multiplier animations appended after the fly are not counted in
                // this duration.
                return flyDuration;
            } else {
                _txtScore.gameObject.SetActive(true);
                PlayScoreChange(playAnim);
                PlayMultiplier(playAnim);
                return 0;
            }
        }

        /// <summary>
        /// Runs when the fly starts, so text and voice use whatever _playerScore holds at that
        /// moment.
        /// </summary>
        void OnFlyStart() {
            _txtFlyScore.text = _playerScore.score.ToString();
            SDHAudioSourceMgr.Instance.PlayAskScore(_seat, _playerScore.score, _playerScore.voice);
        }

        void PlayScoreChange(bool playAnim) {
            _txtScore.text = _playerScore.score.ToString();
            _txtScore.gameObject.SetActive(true);
            if(playAnim) {
                _scoreAnims.Play();
            }
        }

        void PlayMultiplier(bool playAnim) {
            if(_multiplierImage == null) {
                return;
            }
            // Zero or negative hides the image; for example multiplier 2 selects
            // _multiplierSprites[1].
            bool hasMultiplier = _multiplier > 0;
            _multiplierImage.gameObject.SetActive(hasMultiplier);
            if(!hasMultiplier) return;
            _multiplierImage.sprite = _multiplierSprites[_multiplier - 1];
            if(playAnim) {
                var anim = _multiplierImage.GetComponent<UIAnimationPlaylist>();
                if(anim != null) {
                    anim.Play();
                }
            }
        }

        public float SetScore(TSeatType seat, PlayerScore ps, int multiplier, bool playAnim) {
            _seat = seat;
            _playerScore = ps;
            _multiplier = multiplier;
            return PlayScoreAnim(playAnim);
        }
    }
}
