/*
 * Picks how an avatar is shown: none, victory or dress-up, with None as zero.
 */
using UnityEngine;

namespace Common.Effects.Scripts
{
    public enum AvatarShowType
    {
        None,
        Victory,
        DressUp,
    }
}
