/*
 * Layer identifiers for the view; Block, value 0, is the only entry.
 */
namespace Components.Game.MatchThree.View.Config
{
    public enum GameLayer
    {
        Block = 0
    }
}
