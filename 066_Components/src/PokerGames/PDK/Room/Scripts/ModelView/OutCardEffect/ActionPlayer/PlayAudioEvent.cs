/*
 * Serializable UnityEvent carrying the seat, so audio handlers can be wired in the inspector.
 */
using GameBase;
using UnityEngine.Events;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    [System.Serializable]
    public class PlayAudioEvent: UnityEvent<TSeatType>
    {
    }
}
