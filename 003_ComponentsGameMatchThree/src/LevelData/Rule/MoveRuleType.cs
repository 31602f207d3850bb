/*
 * Selects the move rule; Swap, value 0, is the only option defined.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum MoveRuleType
    {
        Swap = 0
    }
}
