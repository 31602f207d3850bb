/*
 * Stance groups with Empty at zero, the value of any unset field.
 */
using System;

namespace Components.Avatar
{
    [Serializable]
    public enum AvatarStanceGroup
    {
        Empty = 0,
        Standing = 1,
        Sitting = 2,
    }
}
