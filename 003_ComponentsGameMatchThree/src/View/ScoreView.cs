/*
 * Animates the score text each time a GameScore is published. Scores are queued so bursts play in
 * order: the first arrival scales the text to ScaleStart, counts through every queued score, then
 * scales to ScaleEnd, while arrivals during a running count only join the queue. Each count runs
 * from the previous total to the new one over a time proportional to the points added.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.Game.MatchThree.View
{
    public class ScoreView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        [Tooltip("变化每单位分数所需时间（秒)")]
        private float ChangeSpeedPerUnit = 1f;

        [SerializeField]
        private Text TextScore;

        [SerializeField]
        private TotalScoreChangeAnimParam TotalScoreAnimParam;

        [System.Serializable]
        public struct TotalScoreChangeAnimParam
        {
            public float ScaleStart;
            public float ScaleStartDuration;

            public float ScaleEnd;
            public float ScaleEndDuration;
        }

        private readonly Queue<GameScore> _gameScores = new Queue<GameScore>();
        private TweenerCore<int, int, NoOptions> _tweenTo;
        
        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<GameScore>(UpdateModel);
        }
        
        private void UpdateModel(GameScore model)
        {
            UpdateView(model);
        }

        private async Task UpdateView(GameScore model)
        {
            _gameScores.Enqueue(model);
            // A playing count means the loop below is still draining the queue and will reach this
            // score.
            if (_tweenTo != null && _tweenTo.IsPlaying())
                return;

            TextScore.transform.DOKill();
            TextScore.transform.DOScale(TotalScoreAnimParam.ScaleStart, TotalScoreAnimParam.ScaleStartDuration);
            
            while (_gameScores.Count > 0)
            {
                GameScore gameScore = _gameScores.Dequeue();
                await ChangeScore(gameScore);
            }
            
            TextScore.transform.DOScale(TotalScoreAnimParam.ScaleEnd, TotalScoreAnimParam.ScaleEndDuration);
        }

        private async Task ChangeScore(GameScore score)
        {
            // Example: Scores 30, LastAddScore 10 and ChangeSpeedPerUnit 0.1 count from 20 to 30
            // over 1 second; waiting the same time keeps the next queued score from starting
            // early.
            int lastScore = score.Scores - score.LastAddScore;
            float duration = score.LastAddScore * ChangeSpeedPerUnit;
            _tweenTo = DOTween.To(() => lastScore, s => TextScore.text = s.ToString(), score.Scores, duration);
            _tweenTo.ChangeStartValue(lastScore);
            await new WaitForSeconds(duration);
        }
    }
}
