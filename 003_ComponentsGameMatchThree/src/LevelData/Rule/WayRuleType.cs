/*
 * Selects the way rule; MatchThree, value 0, is the only option.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum WayRuleType
    {
        MatchThree = 0
    }
}
