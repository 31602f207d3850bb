/*
 * Selects the remove rule that RuleCreator.CreateRule builds; MatchThree is the only value.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum RemoveRuleType
    {
        MatchThree = 0
    }
}
