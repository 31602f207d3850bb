/*
 * Outcome of a move attempt: success flag, source and target block changes, and the map afterward.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class MoveResult
    {
        public bool IsMoveSuccess;
        public BlockChange SourceMove;
        public BlockChange TargetMove;

        public LevelMap ResultMap;
    }
}
