/*
 * Return button that publishes ClickReturnEvent through the scene event hub on each click.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.View.UserInput;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Game.MatchThree.View
{
    public class ReturnView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        private Button ButtonReturn;
        
        private IEventHubForScene _hubForScene;
        
        private void Awake()
        {
            ButtonReturn.onClick.AddListener(OnClickReturn);
        }

        /// <summary>
        /// Only stores the hub; this view listens to no events, and a click needs this to have run
        /// first.
        /// </summary>
        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hubForScene = hub;
        }
        
        private void OnClickReturn()
        {
            _hubForScene.Publish(new ClickReturnEvent());
        }
    }
}
