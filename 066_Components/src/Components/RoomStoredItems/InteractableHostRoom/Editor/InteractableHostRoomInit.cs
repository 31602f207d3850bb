/*
 * Editor-side static entry point taking a host room tap setting and a Unity game object.
 */
namespace Components.RoomStoredItems.InteractableHostRoom.Editor
{
    public static class InteractableHostRoomInit
    {
        public static void InitInteractableHostRoom(HostRoomTapEventView.HostTapSetting setting, UnityEngine.GameObject obj)
        {

        }
    }
}
