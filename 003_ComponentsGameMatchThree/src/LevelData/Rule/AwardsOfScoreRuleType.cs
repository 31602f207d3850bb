/*
 * Selects the awards-of-score rule; FixedDecreaseProgress, value 0, is the only option.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum AwardsOfScoreRuleType
    {
        FixedDecreaseProgress = 0
    }
}
