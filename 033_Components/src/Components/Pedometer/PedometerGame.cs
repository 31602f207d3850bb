/*
 * Runs a timed step-count challenge. The constructor wraps a Pedometer whose step reports
 * overwrite _nowStep, then starts the game at once. An async loop checks every 50 ms whether the
 * target was reached or the deadline passed, and publishes a PedometerModel snapshot through the
 * EventHub on each pass. When the game ends, the loop calls GameOverCallback with the result.
 * Dispose sets a flag that makes the loop return without calling back, and it also disposes the
 * pedometer.
 */
using System;
using System.Threading.Tasks;
using Components.EventHubSystem;
using Components.TimeTool;
using Nornerio.Bamboo.Debug;

namespace Components.Pedometer
{
    public class PedometerGame : IDisposable
    {
        private readonly EventHub _eventHub;

        private Pedometer _pedometer;
        private PedometerGameConfig _config;
        private int _nowStep;
        private int _targetCount;
        private long _validTimeCount;
        private long _startTime;
        private bool _isGameOver;
        private bool _isGameWin;
        private bool _isCloseGame;

        public PedometerGame(PedometerGameConfig config, EventHub hub, ILogger logger)
        {
            _eventHub = hub;
            _config = config;
            // The Pedometer reports steps to OnStep and forwards its permission and support
            // results straight to the config callbacks.
            _pedometer = new Pedometer(OnStep, config.IsAuthorized, config.IsSupportedCallback);
            StartGame();
        }

        public int GetNowStepCount()
        {
            return _nowStep;
        }

        private void StartGame()
        {
            _targetCount = _config.TargetStepCount;
            _validTimeCount = _config.ValidTimeCountMs;
            _isGameOver = false;
            _isGameWin = false;
            // Despite its name, _startTime holds the deadline: the current epoch time plus the
            // limit. The division by 1000 below treats both values as milliseconds.
            _startTime = TimeData.CurrentEpochTime + _validTimeCount;
            // Resets the count to zero before the first check, so an earlier value cannot end the
            // game at once.
            OnStep(0, 0);
            CheckLoop();
        }

        private async void CheckLoop()
        {
            while (!_isGameOver)
            {
                // After Dispose the loop leaves without calling GameOverCallback.
                if (_isCloseGame) return;
                // The difference is cast to int before dividing, so it truncates toward zero: 2500
                // ms left gives 2 seconds, and 999 ms gives 0, which ends the game.
                var leftTimeSecond = Math.Max(0, (int)(_startTime - TimeData.CurrentEpochTime) / 1000);
                _isGameOver = _nowStep >= _targetCount || leftTimeSecond <= 0;
                // A win needs at least one whole second left, so reaching the target when under a
                // second remains counts as a loss.
                _isGameWin = _isGameOver && leftTimeSecond > 0;
                await _eventHub.Publish(new PedometerModel
                                        {
                                            TargetStepCount = _targetCount,
                                            CloseAction = _config.CloseGameCallback,
                                            CountedStep = _nowStep,
                                            IsGameOver = _isGameOver,
                                            IsGameWin = _isGameWin,
                                            LeftTimeSecond = leftTimeSecond,
                                        });
                // The loop runs about every 50 ms, so step changes appear in the published model
                // within that time.
                await Task.Delay(50);
            }

            _config.GameOverCallback(_isGameWin);
        }

        /// <summary>
        /// The count reported by the pedometer replaces _nowStep rather than adding to it, and the
        /// distance is ignored.
        /// </summary>
        private void OnStep(int steps, double distance)
        {
            _nowStep = steps;
        }

        public void Dispose()
        {
            _isCloseGame = true;
            _pedometer.Dispose();
            _pedometer = null;
        }
    }

    /// <summary>
    /// Settings for one game: ValidTimeCountMs is the time limit in milliseconds, and the two
    /// permission callbacks go to the Pedometer.
    /// </summary>
    public class PedometerGameConfig
    {
        public int ValidTimeCountMs;
        public int TargetStepCount;
        public Action<bool> GameOverCallback;
        public Action CloseGameCallback;
        public Action<bool> IsSupportedCallback;
        public Action<bool> IsAuthorized;
    }
}
