/*
 * Sets up a player info sub view under a transform for a player count.
 */
using Components.Avatar;
using UnityEngine;

namespace Components.PlayerInfo
{
    public interface IPlayerInfoSubView
    {
        void Init(Transform trans, int playerCount);
    }
}
