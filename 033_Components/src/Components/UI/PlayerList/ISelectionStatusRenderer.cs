/*
 * Show receives a user info adapter together with a flag saying whether it is selected.
 */
using Components.User;

namespace Components.UI.PlayerList
{
    public interface ISelectionStatusRenderer
    {
        void Show(IUserInfoAdapter info, bool isSelected);
        void Destroy();
    }
}
