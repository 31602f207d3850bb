/*
 * An empty class; VisibleInGameView shows its object whenever one is published.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class GameStart
    {
        
    }
}
