/*
 * Builds one EventHub from the PubSub and shares it with the audio, home and game controllers.
 * Init registers scene events. StartApp applies the audio settings, replaces any home controller
 * and shows the home screen. Clicking play calls StartGame, which replaces any running
 * MatchThreeGame and passes it the home controller's ShowHome as its return action. Dispose
 * releases the controllers before the hub they use.
 */
using System;
using Components.Audio;
using Components.EventHubSystem;
using Components.Game.MatchThree;
using Components.MatchThreeHome;
using Nornerio.Bamboo.Debug;
using Nornerio.Bamboo.PubSub;

namespace Game
{
    public class MatchThreeApp : IDisposable
    {
        private readonly EventHub _eventHub;
        private readonly AudioController _audioController;
        private HomeController _home;
        private MatchThreeGame _currentGame;

        public MatchThreeApp(PubSub pubSub, ILogger logger = null)
        {
            _eventHub = new EventHub(pubSub, logger);
            _audioController = new AudioController(_eventHub, logger);
        }

        public void Dispose()
        {
            _home?.Dispose();
            _currentGame?.Dispose();
            _audioController.Dispose();
            _eventHub.Dispose();
        }

        public void Init()
        {
            _eventHub.RegisterUnitySceneEvent();
        }

        public void StartApp(MatchThreeConfig config)
        {
            // A null config gives null AudioConfigs, which makes AudioController switch both
            // groups on.
            _audioController.Init(config?.AudioConfigs);
            _home?.Dispose();
            _home = new HomeController(_eventHub, StartGame, config?.CloseGameCallback);
            _home.Start();
        }

        private void StartGame(Action returnAction)
        {
            // Only one game runs at a time; a second start disposes the previous game first.
            _currentGame?.Dispose();
            _currentGame = new MatchThreeGame(_eventHub, returnAction);
            _currentGame.StartGame();
        }
    }

    public class MatchThreeConfig
    {
        public Action CloseGameCallback;
        public AudioGroupOnData[] AudioConfigs;
    }
}
