/*
 * Swap request naming a block and a unit grid direction; ToString joins both with an arrow.
 */
using Components.Game.MatchThree.LevelData;
using UnityEngine;

namespace Components.Game.MatchThree.View.UserInput
{
    public class BlockDragEvent
    {
        public Block Block;

        public Vector2Int Direction;

        public override string ToString()
        {
            return $"{Block}=>{Direction}";
        }
    }
}
