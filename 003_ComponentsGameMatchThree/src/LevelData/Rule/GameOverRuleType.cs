/*
 * Selects the game-over rule; TimeLimit, value 0, is the only option.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum GameOverRuleType
    {
        TimeLimit = 0
    }
}
