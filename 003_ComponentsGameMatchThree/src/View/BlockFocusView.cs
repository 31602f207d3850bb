/*
 * Shows a focus marker over the position given by each BlockFocusEvent that shows it. The marker
 * is hidden by a focus event that hides it, by GameStart and by GameOver. Each handler returns an
 * already completed task, so nothing waits on it.
 */
using Components.EventHubSystem;
using Components.Game.MatchThree.Events;
using Components.Game.MatchThree.LevelData;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class BlockFocusView : MonoBehaviour, IEventListenerInScene
    {
        public void RegisterEventHub(IEventHubForScene hub)
        {
            hub.Register<BlockFocusEvent>(Receive);
            hub.Register<GameStart>(Receive);
            hub.Register<GameOver>(Receive);
        }

        private Task Receive(BlockFocusEvent arg)
        {
            gameObject.SetActive(arg.IsShow);
            if (!arg.IsShow)
            {
                return Task.CompletedTask;
            }

            // Only x and z follow the event; the marker keeps its own height.
            transform.position = new Vector3(arg.Position.x, transform.position.y, arg.Position.z);
            return Task.CompletedTask;
        }

        private Task Receive(GameStart arg)
        {
            gameObject.SetActive(false);
            return Task.CompletedTask;
        }
        private Task Receive(GameOver arg)
        {
            gameObject.SetActive(false);
            return Task.CompletedTask;
        }
    }
}
