/*
 * A UnityEvent whose listeners receive the game server that was selected.
 */
using GameBase;
using UnityEngine.Events;

namespace Common
{
    public class TSelectServerEvent : UnityEvent<TGameServerBase>
    {
    }
}
