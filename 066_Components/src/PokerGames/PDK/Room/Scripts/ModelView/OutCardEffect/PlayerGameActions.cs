/*
 * Holds a player's game action groups so they can be set in the inspector.
 */
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect
{
    public class PlayerGameActions: MonoBehaviour
    {
        public GameActionGroup[] Groups;
    }
}
