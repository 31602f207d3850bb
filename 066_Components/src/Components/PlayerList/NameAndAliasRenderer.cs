/*
 * Shows a user's name and nickname through the UserAndAliasNameView on the same GameObject.
 * RequireComponent ensures that view exists, and the wrapper's Component property fetches it on
 * first use.
 */
using Components.Attributes;
using Components.UI.PlayerInfo;
using Components.UI.PlayerList;
using Nornerio.CoreData.User;
using UnityEngine;

namespace Components.PlayerList
{
    [RequireComponent(typeof(UserAndAliasNameView))]
    public class NameAndAliasRenderer:RequireComponentWrapper<UserAndAliasNameView> ,INameRenderer
    {
        public void Show(UserPropInfo info)
        {
            Component.Show(info.userName,info.nickName, UserAndAliasNameView.Mode.Default);
        }

        public void Destroy()
        {
            
        }
    }
}
