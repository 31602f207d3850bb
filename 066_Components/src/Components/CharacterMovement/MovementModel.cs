/*
 * Holds one movement request: the target point and the animation mixes for walking and idling.
 */
using System;
using Components.Avatar;
using UnityEngine;

namespace Components.CharacterMovement
{
    [Serializable]
    public class MovementModel
    {
        public Vector3 destination;
        public AvatarAnimMix moveAnim;
        public AvatarAnimMix idleAnim;
    }
}
