/*
 * Shows the round score and the remaining score. A higher round score counts up from the last
 * shown value, with a sound on each step, and the remaining score uses the shared tick animation.
 * The board is hidden when neither value applies.
 */
using UnityEngine;
using Components;
using static Components.App;
using Components.ResourceDatabase;
using Components.Audio;
using UnityEngine.UI;
using DG.Tweening;

namespace NCGZ.View
{
    public class ScoreBoardView : ModelingViewInTime<GameDataModel>
    {
        [SerializeField]
        float duration = 0.5f;

        [SerializeField]
        Text _txtRoundScore;

        [SerializeField]
        Text _txtRemainingScore;

        /// <summary>
        /// Last value written to the round score text, which is also the start of the next count.
        /// </summary>
        public long number
        {
            get; private set;
        }
        /// <summary>
        /// Compared with number in OnUpdate to detect a step.
        /// </summary>
        long _lastNumber;

        [TestModel]
        public GameDataModel testModel;

        void Start()
        {
            _txtRoundScore.text = string.Empty;
            _txtRemainingScore.text = string.Empty;
        }

        protected override void UpdateModel(GameDataModel model, ref float timeTaken)
        {
            // Kills a running count, whose OnKill snaps the text to that count's target, so the
            // new count starts from that target.
            DOTween.Kill(this);
            bool active = false;
            if (model.roundScore > 0)
            {
                active = true;

                _lastNumber = number;
                // A round score at or below the shown value leaves the text as it is. For example,
                // going from 10 to 30 counts up over duration.
                if (_lastNumber < model.roundScore)
                {
                    // The float is truncated to long, so the text moves in whole steps.
                    DOTween.To(f => SetRoundScoreNumber(_txtRoundScore, (long)f), number, model.roundScore, duration)
                        .OnUpdate(() =>
                        {
                            // 每次数目变化的时候发声
                            if (_lastNumber != number)
                            {
                                _lastNumber = number;
                                App.AudioManager.PlayOneShot(AudioTag.SoundScore, AudioSourceType.Sound);
                            }
                        })
                        .OnKill(() => SetRoundScoreNumber(_txtRoundScore, model.roundScore))
                        .SetId(this);
                }
            }
            else
            {
                // Zero or negative scores are written directly and do not by themselves show the
                // board.
                SetRoundScoreNumber(_txtRoundScore, model.roundScore);
            }

            // A negative remaining score leaves its text alone and does not show the board.
            if (model.remainingScore >= 0)
            {
                UIUtility.PlayNumberAnimationByTicks(_txtRemainingScore, model.remainingScore, format: "{0}", scaleDuration: 2);
                active = true;
            }

            gameObject.SetActive(active);
        }

        /// <summary>
        /// Keeps number in step with the text.
        /// </summary>
        void SetRoundScoreNumber(Text t, long m)
        {
            number = m;
            t.text = m.ToString();
        }
    }
}
