/*
 * Immutable record of one block before and after a change, with both sides set once in the
 * constructor.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class BlockChange
    {
        public readonly Block From;
        public readonly Block To;

        public BlockChange(Block from, Block to)
        {
            From = from;
            To = to;
        }
    }
}
