/*
 * Unity UI switch for one audio group: it listens on the scene event hub for AudioGroupOnData that
 * matches its configured group, shows the mute marker while that group is off, and on click
 * publishes a ClickAudioGroupOnEvent asking for the opposite state. A click before
 * RegisterEventHub publishes nothing because _hub is still null.
 */
using Components.EventHubSystem;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Audio
{
    public class AudioGroupSwitchView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField] private AudioGroupType audioGroupType;
        [SerializeField] private Button btnSwitch;
        [SerializeField] private GameObject goMute;
        private IEventHubForScene _hub;
        /// <summary>
        /// Starts false until the first matching message arrives, so an early click asks for the
        /// group to be turned on.
        /// </summary>
        private bool _isOn;

        private void Awake()
        {
            btnSwitch.onClick.AddListener(OnClickSwitch);
        }

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
            hub.Register<AudioGroupOnData>(TopicHandler);
        }
        

        private void TopicHandler(AudioGroupOnData data)
        {
            if (data.AudioGroupType != audioGroupType)
            {
                return;
            }
            
            _isOn = data.IsOn;
            goMute.SetActive(!data.IsOn);
        }

        private void OnClickSwitch()
        {
            _hub?.Publish(new ClickAudioGroupOnEvent(audioGroupType, !_isOn));
        }
    }
}
