/*
 * Renders a player's decorations. Each serialized object is resolved to an IDecorationRenderer and
 * given the same user info, and an offline mask is shown unless the latest activity is entering a
 * server or receiving a replay.
 */
using System.Linq;
using Components.Attributes;
using Components.UI.PlayerList;
using Components.User;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Components.PlayerList
{
    public class DecorationsRenderer :MonoBehaviour, IDecorationRenderer
    {
        [SerializeField]
        private Object[] decorations;
        [SerializeField]
        private GameObject offlineMask;
        
        public void Show(IUserInfoAdapter userInfoAdapter)
        {
            // Any object that resolves to null is skipped by the null-conditional call.
            decorations.Select(d => d.ParseComponent<IDecorationRenderer>())
                .ForEach(d=>d?.Show(userInfoAdapter));

            UserActivity userActivity = userInfoAdapter.LatestActivity;
            // A null activity fails the pattern, so a user with no activity counts as offline.
            bool inGame = userActivity is
            {
                Type: UserActivityType.EnterServer or UserActivityType.ReplayReceived
            };
            offlineMask.SetActive(!inGame);
        }

        public void Destroy()
        {
            decorations.Select(d => d.ParseComponent<IDecorationRenderer>())
                .ForEach(d=>d?.Destroy());
        }
    }
}
