/*
 * Exposes a read-write AvatarPlayer so a behaviour can be given its avatar.
 */
using Components.Avatar;
using UnityEngine;

namespace Components.Timeline.Avatar
{
    public interface IAvatarPlayableBehaviour
    {
        AvatarPlayer Avatar { get; set; }
    }
}
