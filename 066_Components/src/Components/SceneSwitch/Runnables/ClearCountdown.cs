/*
 * Scene-switch cleaner that empties the global countdown manager, and does nothing when no
 * instance exists.
 */
using UnityEngine;

namespace Components.SceneSwitch.Runnables
{
    public class ClearCountdown : MonoBehaviour, ICleaner
    {
        public void Clean()
        {
            if (CountDown.GlobalCountdownManager.HasInstance) {
                CountDown.GlobalCountdownManager.CurrentInstance.Clear();
            }
        }
    }
}
