/*
 * Selects the score rule; ScoreByCount, value 0, is the only option.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum ScoreRuleType
    {
        ScoreByCount = 0
    }
}
