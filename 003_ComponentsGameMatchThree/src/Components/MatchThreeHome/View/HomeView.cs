/*
 * Unity view for the home screen. Button clicks are published on the scene hub as ClickGameEvent
 * or ClickCloseGameEvent. Each HomeViewModel it receives turns the whole object and the close
 * button on or off. RegisterEventHub must run before any click, because the click handlers publish
 * through _hub.
 */
using Components.EventHubSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.MatchThreeHome.View
{
    public class HomeView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        private Button ButtonGame;
        [SerializeField]
        private  Button ButtonClose;
        
        private IEventHubForScene _hub;
        private void Awake()
        {
            ButtonGame.onClick.AddListener(OnClickGame);
            ButtonClose.onClick.AddListener(OnClickClose);
            
            // Pulses the play button up to 1.05 times its size and back, one second each way; a
            // loop count of -1 repeats it forever.
            DOTween.Sequence().Append(ButtonGame.transform.DOScale(Vector3.one * 1.05f,1)).Append(ButtonGame.transform.DOScale(Vector3.one,1)).SetLoops(-1);
        }

       
        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
            hub.Register<HomeViewModel>( UpdateModel);
        }

        private void UpdateModel(HomeViewModel model)
        {
            gameObject.SetActive(model.Show);
            ButtonClose.gameObject.SetActive(model.ShowCloseGameButton);
        }
        
        private void OnClickGame()
        {
            _hub.Publish(new ClickGameEvent());
        }
        private void OnClickClose()
        {
            _hub.Publish(new ClickCloseGameEvent());
        }
    }
}
