/*
 * Scene component that registers its AudioSource with the audio hub when the scene hub is handed
 * over, and unregisters it on destroy. If no hub was ever given, OnDestroy publishes nothing.
 */
using Components.EventHubSystem;
using UnityEngine;

namespace Components.Audio
{
    /// <summary>
    /// 音源 View
    /// </summary>
    public class AudioSourceRegisterView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] private AudioSource audioSource;
        [SerializeField] private AudioSourceType audioSourceType;
        [SerializeField] private AudioGroupType audioGroupType;
        private IEventHubForScene _hub;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
            // The returned publish task is not awaited.
            _hub.Publish(new AudioSourceRegisterEvent(true, audioSource, audioSourceType, audioGroupType));
        }

        public void OnDestroy()
        {
            _hub?.Publish(new AudioSourceRegisterEvent(false, audioSource, audioSourceType, audioGroupType));
        }
    }
}
