/*
 * Restart button that publishes ClickRestartEvent on each click and follows BlockDragEventConfig,
 * so it is clickable only while dragging is allowed.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.View.UserInput;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Game.MatchThree.View
{
    public class RestartView : MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        private Button ButtonRestart;
        
        private IEventHubForScene _hubForScene;
        
        private void Awake()
        {
            ButtonRestart.onClick.AddListener(OnClickRestart);
        }

        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hubForScene = hub;
            hub.Register<BlockDragEventConfig>(Receive);
        }

        /// <summary>
        /// Disables the button whenever dragging is locked.
        /// </summary>
        private void Receive(BlockDragEventConfig dragEventConfig)
        {
            ButtonRestart.interactable = dragEventConfig.CanDrag;
        }

        /// <summary>
        /// RegisterEventHub must have run before the first click, since the hub is read here.
        /// </summary>
        private void OnClickRestart()
        {
            _hubForScene.Publish(new ClickRestartEvent());
        }
    }
}
