/*
 * Plays home-screen audio for each HomeViewModel received through the scene event hub. Every model
 * first publishes a stop for the BGM source; a shown home view then starts homeBGM, and any other
 * model plays clickButton through PlayEffect.
 */
using Components.EventHubSystem;
using Components.Audio;
using Components.MatchThreeHome.View;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class AudioResHomeView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        [Tooltip("首页背景音乐")]
        private AudioClip homeBGM;

        [SerializeField]
        [Tooltip("按钮音效")]
        private AudioClip clickButton;
        private IEventHubForScene _hub;
        
        /// <summary>
        /// The hub is kept because Handle and PlayEffect publish through it later.
        /// </summary>
        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
            hub.Register<HomeViewModel>(Handle);
        }
        
        private void Handle(HomeViewModel model)
        {
            _hub.Publish(new AudioSourceStopEvent(AudioSourceType.BGM));
            _hub.Publish(new AudioSourceStopEvent(AudioSourceType.BGM));
            
            if (model.Show) 
            {
                _hub.Publish(new AudioPlayEvent(homeBGM, AudioSourceType.BGM, true));
            }
            else 
            {
                PlayEffect(clickButton);
            }
        }
        
        private void PlayEffect(AudioClip clip)
        {
            _hub.Publish(new AudioPlayEvent(clip, AudioSourceType.BGM, false));
        }
    }
}
