/*
 * Creates an AudioPlayerHub on the shared hub and turns audio settings into AudioGroupOnData
 * messages. Init publishes one message per configured group. Each ClickAudioGroupOnEvent is
 * republished as AudioGroupOnData carrying the requested on or off state.
 */
using System;
using Components.Audio;
using Components.EventHubSystem;
using Nornerio.Bamboo.Debug;

namespace Game
{
    public class AudioController : IDisposable
    {
        private readonly DisposableEventHub _eventHub;
        private readonly AudioPlayerHub _audioPlayerHub;

        public AudioController(EventHub eventHub, ILogger logger = null)
        {
            _audioPlayerHub = new AudioPlayerHub(eventHub, logger);
            _eventHub = new DisposableEventHub(eventHub);
            _eventHub.Register<ClickAudioGroupOnEvent>(TopicHandler);
        }

        public void Init(AudioGroupOnData[] datas)
        {
            // When no configuration is passed, both the BGM and Sound groups start switched on.
            datas = datas ?? new[]
            {
                new AudioGroupOnData(AudioGroupType.BGM, true),
                new AudioGroupOnData(AudioGroupType.Sound, true)
            };

            // Only null is replaced by the defaults: an empty array publishes nothing, and groups
            // are published in array order.
            foreach (AudioGroupOnData audioGroupOnData in datas)
            {
                _eventHub.Publish(audioGroupOnData);
            }
        }

        private void TopicHandler(ClickAudioGroupOnEvent @event)
        {
            // A click is turned straight into the requested state, with no check against the
            // current state.
            _eventHub.Publish(new AudioGroupOnData(@event.AudioGroupType, @event.IsReqOn));
        }

        public void Dispose()
        {
            _audioPlayerHub.Dispose();
            _eventHub.Dispose();
        }
    }
}
