/*
 * Turns the player info manager's interactivity on or off from Model.enable, and does nothing if
 * no manager is assigned. The controller enables it at game start and disables it on a win.
 */
#nullable enable

using Common;
using Components;

namespace CSMJ.Room
{
    public class FreeLookSwitch : ModelingViewInTime<FreeLookSwitch.Model>
    {
        public struct Model
        {
            public bool enable;
        }

        [UnityEngine.SerializeField] RoomPlayerInfoManager? playerInfoManager;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (playerInfoManager != null)
                playerInfoManager.Interactable = model.enable;
        }
    }
}
