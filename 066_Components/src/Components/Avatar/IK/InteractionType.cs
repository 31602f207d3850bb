/*
 * IK interaction kinds, with Unknow as the zero default.
 */
using UnityEngine;

namespace Components.Avatar.IK
{
    public enum InteractionType
    {
        Unknow = 0, 
        HoldMjTile = 1,
        DaoFanButton = 2
    }
}
