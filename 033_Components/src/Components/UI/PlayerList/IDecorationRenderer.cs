/*
 * Renderer contract where Show takes a user info adapter and Destroy takes nothing.
 */
using Components.User;

namespace Components.UI.PlayerList
{
    public interface IDecorationRenderer
    {
        void Show(IUserInfoAdapter userInfoAdapter);
        void Destroy();
    }
}
