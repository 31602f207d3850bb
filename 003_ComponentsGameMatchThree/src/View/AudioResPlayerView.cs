/*
 * Turns match-three game events from the scene hub into audio requests. Each registered handler
 * picks a clip from the serialized AudioResConfig and republishes it on the same hub as an
 * AudioPlayEvent or AudioSourceStopEvent. RegisterEventHub must run first, because it stores the
 * hub that every handler publishes through. Effects go to the Sound source and the result music
 * goes to BGM. A missing clip is skipped on every path.
 */
using Components.Audio;
using Components.EventHubSystem;
using Components.Game.MatchThree.Config;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.UserInput;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class AudioResPlayerView : MonoBehaviour, IEventListenerInScene
    {

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
            hub.Register<BlockDragEvent>(Handle);
            hub.Register<RemoveResult>(Handle);
            hub.Register<MapRegenerateResult>(Handle);
            hub.Register<GameScore>(Handle);
            hub.Register<ClickRestartEvent>(Handle);
            hub.Register<ClickReturnEvent>(Handle);
            hub.Register<GameResult>(Handle);
            hub.Register<CountDownPhase>(Handle);
            hub.Register<RemoveFail>(Handle);
            hub.Register<GameOver>(Handle);
            hub.Register<AudioPlayBoomEvent>(Handle);
            hub.Register<AudioPlayTimeClearUpEvent>(Handle);
            hub.Register<BlockFocusEvent>(Handle);
        }

        private void Handle(CountDownPhase countDownPhase)
        {
            // The phase number indexes AudioResConfig.phases directly. A phase below 0, a phase at
            // or past the array length, or an empty slot plays nothing: with four entries, phase 4
            // is dropped.
            if (countDownPhase.phase >= 0 && countDownPhase.phase < AudioResConfig.phases.Length &&
                AudioResConfig.phases[countDownPhase.phase] != null)
            {
                // Goes out on the Sound source with true as the third argument, the same flag
                // PlayBGM sends and unlike the false that PlayEffect sends.
                _hub.Publish(new AudioPlayEvent(AudioResConfig.phases[countDownPhase.phase],
                    AudioSourceType.Sound, true));
            }
        }

        private void Handle(BlockFocusEvent arg)
        {
            // Only showing the focus plays a sound; hiding it is silent.
            if (arg.IsShow)
            {
                PlayEffect(AudioResConfig.focusFallDown);
            }
        }

        private async void Handle(GameOver gameOver)
        {
            // Both stop requests are published before the result music, so the new clip is
            // requested after the silence requests.
            StopAudioSource();
            PlayBGM(AudioResConfig.balanceBGM);
            // huijiDelay is in seconds and is truncated to whole milliseconds: 1.25 gives 1250 ms
            // and 0.0004 gives 0. The handler is async void, so the hub gets no task to wait on
            // and the effect plays later.
            await Task.Delay((int)(huijiDelay * 1000));
            PlayEffect(AudioResConfig.huiJi);
        }

        private void Handle(GameResult gameResult)
        {
            // The celebration plays from score level 2 upward; levels 0 and 1 stay silent here.
            if (gameResult.ScoreLevel > 1)
            {
                PlayEffect(AudioResConfig.balanceCelebrate);
            }
        }

        private void Handle(ClickRestartEvent e)
        {
            // The click is published after both stops, so it is requested last.
            StopAudioSource();
            PlayClickButton();
        }

        private void Handle(ClickReturnEvent e)
        {
            StopAudioSource();
            PlayClickButton();
        }

        private void Handle(MapRegenerateResult regenerateResult)
        {
            PlayEffect(AudioResConfig.blockFallDown);
        }

        private void Handle(GameScore score)
        {
            // Score updates that add nothing or subtract make no sound.
            if (score.LastAddScore <= 0)
            {
                return;
            }

            if (score.LastAddScore > 0)
            {
                // The clip is chosen by the size of the last gain, through
                // AudioResConfig.GetScore.
                PlayEffect(AudioResConfig.GetScore(score.LastAddScore));
            }
        }

        private void Handle(RemoveFail removeFail)
        {
            PlayEffect(AudioResConfig.moveFaild);
        }

        private void Handle(RemoveResult removeResult)
        {
            PlayEffect(AudioResConfig.blockDestroy);
        }

        private void Handle(BlockDragEvent blockDragEvent)
        {
            PlayEffect(AudioResConfig.move);
        }

        private void Handle(AudioPlayBoomEvent e)
        {
            PlayEffect(AudioResConfig.boomEffect);
        }
        private void Handle(AudioPlayTimeClearUpEvent e)
        {
            PlayEffect(AudioResConfig.timeClearEffect);
        }

        private void PlayEffect(AudioClip clip)
        {
            // Unity's bool conversion of an Object is false for null or destroyed clips, so unset
            // config slots are skipped.
            if (!clip) return;
            _hub.Publish(new AudioPlayEvent(clip, AudioSourceType.Sound, false));
        }

        private void PlayBGM(AudioClip clip)
        {
            if (!clip) return;
            // BGM requests pass true as the third argument, while effects pass false.
            _hub.Publish(new AudioPlayEvent(clip, AudioSourceType.BGM, true));
        }

        private void StopAudioSource()
        {
            _hub.Publish(new AudioSourceStopEvent(AudioSourceType.Sound));
            _hub.Publish(new AudioSourceStopEvent(AudioSourceType.BGM));
        }

        private void PlayClickButton()
        {
            PlayEffect(AudioResConfig.clickButton);
        }

        /// <summary>
        /// Clip table shared by all handlers; it must be assigned in the inspector.
        /// </summary>
        [SerializeField] private AudioResConfig AudioResConfig;
        
        /// <summary>
        /// Seconds between the start of the result music and the huiJi effect.
        /// </summary>
        [SerializeField] private float huijiDelay;

        private IEventHubForScene _hub;
    }
}
