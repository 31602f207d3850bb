/*
 * Carries the bet level that ABetLevelSwitcher.UpdateView passes on to RefreshView.
 */
using Components.TopicApp.BetLevelApp;

namespace Components.Table.Scripts.BetLevelTool
{
    public class BetLevelModel
    {
        public BetLevel Level;
    }
}
