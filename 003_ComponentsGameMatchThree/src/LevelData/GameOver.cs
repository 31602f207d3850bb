/*
 * An empty class with no members, carrying no data of its own.
 */
namespace Components.Game.MatchThree.LevelData
{
    public class GameOver
    {
        
    }
}
