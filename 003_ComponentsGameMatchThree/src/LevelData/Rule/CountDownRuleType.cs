/*
 * Selects the countdown rule: SpeedVariable is 0 and FixedTime is 1.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum CountDownRuleType
    {
        SpeedVariable = 0,

        FixedTime = 1
    }
}
