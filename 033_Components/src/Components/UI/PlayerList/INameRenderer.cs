/*
 * Renderer contract where Show takes a UserPropInfo and Destroy takes nothing.
 */
using Nornerio.CoreData.User;

namespace Components.UI.PlayerList
{
    public interface INameRenderer
    {
        void Show(UserPropInfo info);

        void Destroy();
    }
}
