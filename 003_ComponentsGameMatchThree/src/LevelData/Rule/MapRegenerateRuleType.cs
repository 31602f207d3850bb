/*
 * Selects the map regenerate rule; RandomBlockDownToUpDrop, value 0, is the only option.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    public enum MapRegenerateRuleType
    {
        RandomBlockDownToUpDrop = 0
    }
}
