/*
 * Result of a removal: the map afterward, the removed blocks, the match seed blocks and the score.
 */
using Components.Game.MatchThree.LevelData;

namespace Components.Game.MatchThree.LevelData
{
    public class RemoveResult
    {
        public LevelMap MapAfterRemoved;
        public Block[] RemovedBlocks;
        public Block[] MatchSeeds;

        public GameScore GameScore;
    }
}
