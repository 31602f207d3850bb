/*
 * Selects the map layout rule; HorizonAndVertical, value 0, is the only option.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum MapLayoutRuleType
    {
        HorizonAndVertical = 0
    }
}
