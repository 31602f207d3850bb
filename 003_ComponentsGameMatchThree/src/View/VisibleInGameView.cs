/*
 * Shows its GameObject whenever a game starts and hides it once a GameResult reports game over.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class VisibleInGameView : MonoBehaviour, IEventListenerInScene
    {
        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<GameResult>(UpdateGameResultView);
            hub.Register<GameStart>(UpdateGameStartView);
        }

        private void UpdateGameResultView(GameResult model)
        {
            // Results that are not game over leave the object as it is.
            if (model.IsGameOver)
            {
                gameObject.SetActive(false);
            }
        }

        private void UpdateGameStartView(GameStart model)
        {
            gameObject.SetActive(true);
        }
    }
}
