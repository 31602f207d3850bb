/*
 * Runs a pedometer step challenge on a MonoBehaviour with values set in the inspector. Awake
 * builds an EventHub over a new PubSub and passes it a logger that exists only in the editor. Each
 * OnEnable starts a fresh PedometerGame, which publishes its progress through that hub. When the
 * game ends, or when permission is refused, OnGameOver waits, hides the sibling "Pedometer" object
 * and quits the application. OnDestroy disposes the game before the hub.
 */
using System;
using Components.EventHubSystem;
using Nornerio.Bamboo.Debug;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using ViewComponents.Async;
using ILogger = Nornerio.Bamboo.Debug.ILogger;

namespace Components.Pedometer
{
    public class PedometerExampleView : MonoBehaviour
    {
        [SerializeField] private int validSecond = 60;
        [SerializeField] private int targetStepCount = 60;
        [SerializeField] private float delayTime = 4f;
        private PedometerGame _pedometerGame;
        private EventHub _eventHub;
        private ILogger _logger;

        public void Awake()
        {
            // Outside the editor _logger stays null, and that null is what the EventHub and
            // PedometerGame receive.
            if (Application.isEditor) _logger = new UnityLogger();
            PubSub pubSub = new PubSub();
            _eventHub = new EventHub(pubSub, _logger);
            _eventHub.RegisterUnitySceneEvent();
        }

        private void OnEnable()
        {
            Debug.Log("开始游戏");
            // The seconds in the inspector become milliseconds here, so the default 60 gives
            // ValidTimeCountMs 60000.
            _pedometerGame = new PedometerGame(new PedometerGameConfig()
                                               {
                                                   TargetStepCount = targetStepCount,
                                                   ValidTimeCountMs = 1000 * validSecond,
                                                   CloseGameCallback = Application.Quit,
                                                   GameOverCallback = OnGameOver,
                                                   IsAuthorized = authorized =>
                                                   {
                                                       Debug.Log($"系统权限检测: {authorized}");
                                                       // A refused permission ends the game right away,
                                                       // through the same delayed quit path that a finished
                                                       // game uses.
                                                       if (!authorized) OnGameOver(false);
                                                   }
                                               },
                                               _eventHub,
                                               _logger);
        }

        /// <summary>
        /// The win flag is ignored, so a win and a loss both wait delayTime seconds (4 by default)
        /// and then quit.
        /// </summary>
        private async void OnGameOver(bool isWin)
        {
            await new WaitForSeconds(delayTime);
            // The lookup goes through the parent, so this view needs a sibling named "Pedometer".
            transform.parent.Find("Pedometer").gameObject.SetActive(false);
            Application.Quit();
        }

        private void OnDestroy()
        {
            // The game is disposed first, which lets its loop stop before the hub it publishes to
            // is disposed.
            _pedometerGame.Dispose();
            _pedometerGame = null;
            _eventHub?.Dispose();
        }

        /// <summary>
        /// Sends the ILogger calls to Unity's Debug console at the matching log level.
        /// </summary>
        private class UnityLogger : ILogger
        {
            public void Log(string message)
            {
                Debug.Log(message);
            }

            public void LogWarning(string message)
            {
                Debug.LogWarning(message);
            }

            public void LogError(string message)
            {
                Debug.LogError(message);
            }
        }
    }
}
