/*
 * Plain data pairing a block with its distance and delay time.
 */
using Components.Game.MatchThree.LevelData;

namespace Components.Game.MatchThree.View
{
    public class BlockExplosionEvent
    {
        public float DistanceFromOriginalPoint;
        public Block Block;
        public float DelayTime;
    }
}
