/*
 * Shows the end-of-game panel. The latest GameScore is cached, and a GameResult that marks game
 * over fills in the score, stars and tip, then publishes GameSettlementOver after a delay. The
 * close button publishes ClickCloseGameEvent on the stored hub, so RegisterEventHub must have run
 * before it is clicked.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using Components.MatchThreeHome.View;
using Nornerio.Bamboo.Utils;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.Game.MatchThree.View
{
    public class GameResultView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] private GameObject[] ScoresLevelStars;
        [SerializeField] private string[] ScoresLevelTips;
        [SerializeField] private Text TextScore;
        [SerializeField] private Text TextTips;
        [SerializeField] private Button ButtonClose;
        [Header("结算界面显示n秒后广播结算结束事件")]
        [SerializeField] private float delayPublishEventSecond = 3f;

        /// <summary>
        /// Last score received. A GameScore must arrive before the game-over GameResult, because
        /// UpdateView reads it.
        /// </summary>
        private GameScore _score;
        private IEventHubForScene _hubForScene;

        private void Awake()
        {
            ButtonClose.onClick.AddListener(OnClickClose);
        }

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hubForScene = hub;
            hub.Register<GameScore>(ReceiveScore);
            hub.Register<GameResult>(UpdateView);
        }

        private void ReceiveScore(GameScore score)
        {
            _score = score;
        }

        private void UpdateView(GameResult gameResult)
        {
            var result = gameResult.IsGameOver;
            // A result that is not game over hides the panel and stops here.
            gameObject.SetActive(result);
            if (!result) return;
            
            TextScore.text = _score.Scores.ToString();
            
            int scoreLevel = (int) gameResult.ScoreLevel;
            for (int i = 0; i < ScoresLevelStars.Length; i++)
            {
                var go = ScoresLevelStars[i];
                if (go != null)
                {
                    // Stars are lit up to and including the level index. Level 2 with three stars
                    // lights all three; level 0 lights only the first.
                    go.SetActive(i <= scoreLevel);
                }
            }
            
            // Tips are indexed by the same level, with an empty string passed as the fallback.
            TextTips.text = ScoresLevelTips.SafeGetWithDefault((int) gameResult.ScoreLevel, "");
            // This call is not awaited, so UpdateView returns at once while the delay runs.
            PublishGameSettlementEvent();
        }

        private void OnClickClose()
        {
            _hubForScene.Publish(new ClickCloseGameEvent());
        }

        private async Task PublishGameSettlementEvent()
        {
            await new WaitForSeconds(delayPublishEventSecond);
            _hubForScene?.Publish(new GameSettlementOver());
        }
    }
}
