/*
 * Awake wires the two buttons to Play and Stop, and _playedSeconds is the state they share with
 * Update: Play starts it at zero only when the model's CanPlay returns true, Update adds each
 * frame's time and fills the bar, and Stop runs the model's StopAction and sets it back to -1.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RewardPreview
{
    /// <summary>
    /// Play/stop panel for previewing an audio reward. The progress bar runs for AudioLength
    /// seconds after play and then the panel returns to its stopped state.
    /// </summary>
    public class AudioPreviewView : ModelingView<AudioPreviewView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool IsShow;
            public Action PlayAction;
            public Action StopAction;
            public float AudioLength;
            public Func<bool> CanPlay;
        }

        [SerializeField] private Button playButton;
        [SerializeField] private Button stopButton;
        [SerializeField] private Image progress;

        private Model _model;
        /// <summary>
        /// -1 means stopped; zero or more is the seconds since Play, and Update does nothing while
        /// it is negative.
        /// </summary>
        private float _playedSeconds = -1;

        private void Awake()
        {
            playButton.onClick.AddListener(Play);
            stopButton.onClick.AddListener(Stop);
        }

        public override Task UpdateView(Model model)
        {
            // A new model (or a hide) stops whatever the previous one was playing.
            if (_playedSeconds >= 0) Stop();
            _model = model;
            gameObject.SetActive(model.IsShow);
            return Task.CompletedTask;
        }

        private void Play()
        {
            // A null model or a missing CanPlay blocks play, since null is not true.
            if (_model?.CanPlay?.Invoke() != true) return;
            _model.PlayAction?.Invoke();
            _playedSeconds = 0;
            SetPlaying(true);
        }

        private void Stop()
        {
            _model?.StopAction?.Invoke();
            _playedSeconds = -1;
            SetPlaying(false);
        }

        private void SetPlaying(bool playing)
        {
            playButton.gameObject.SetActive(!playing);
            stopButton.gameObject.SetActive(playing);
            // The bar is emptied on both start and stop.
            progress.fillAmount = 0;
        }

        private void Update()
        {
            if (_playedSeconds < 0) return;
            _playedSeconds += Time.deltaTime;
            // With AudioLength 4, the bar is a quarter full after 1 second and Stop runs at 4; an
            // AudioLength of zero or less stops on the first frame.
            if (_playedSeconds >= _model.AudioLength) Stop();
            else progress.fillAmount = _playedSeconds / _model.AudioLength;
        }
    }
}
