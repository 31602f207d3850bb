/*
 * Two animation categories with explicit values 0 and 1.
 */
using UnityEngine;

namespace Components.Avatar
{
    public enum RdAnimCategory
    {
        PlayingCard = 0,
        IdleInGame = 1
    }
}
