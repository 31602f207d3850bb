using System;
using Components.EventHubSystem;
using Components.Game.MatchThree;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// One visit to the game from the home screen. The level comes from the LevelConfigObject
    /// asset; restart plays the level again with fresh randomness, return ends the level and goes
    /// back home.
    /// </summary>
    public class MatchThreeGame : IDisposable
    {
        private readonly IEventHub _eventHub;
        private readonly Action _returnHome;
        private MatchThreeLevelController _level;

        public MatchThreeGame(IEventHub eventHub, Action returnHome)
        {
            _eventHub = eventHub;
            _returnHome = returnHome;
        }

        public void StartGame()
        {
            _level?.Dispose();
            var config = Resources.Load<LevelConfigObject>(nameof(LevelConfigObject));
            _level = new MatchThreeLevelController(config.LevelConfig, _eventHub, new RandomGenerator(), OnLevelEnd);
            _level.StarGame();
        }

        private void OnLevelEnd(bool restart)
        {
            if (restart)
            {
                StartGame();
                return;
            }

            _level?.Dispose();
            _level = null;
            _returnHome?.Invoke();
        }

        public void Dispose()
        {
            _level?.Dispose();
            _level = null;
        }
    }
}
