/*
 * Event payload made of a show or hide flag plus a world-space Vector3 position.
 */
using UnityEngine;

namespace Components.Game.MatchThree.Events
{
    public class BlockFocusEvent
    {
        public bool IsShow;
        public Vector3 Position;
    }
}
