/*
 * Base for views that change something with the bet level. UpdateView hands the model's level to
 * the subclass's RefreshView. Enabling or disabling the object re-applies
 * BetLevelMonitor.CurrentLevel, so the view catches up with the current level whenever its active
 * state changes.
 */
using System.Threading.Tasks;
using Components.TopicApp.BetLevelApp;

namespace Components.Table.Scripts.BetLevelTool
{
    public abstract class ABetLevelSwitcher : ModelingView<BetLevelModel>
    {
        protected abstract void RefreshView(BetLevel target);

        public override Task UpdateView(BetLevelModel model)
        {
            RefreshView(model.Level);
            return Task.CompletedTask;
        }

        private void OnEnable()
        {
            RefreshView(BetLevelMonitor.CurrentLevel);
        }

        private void OnDisable()
        {
            RefreshView(BetLevelMonitor.CurrentLevel);
        }
    }
}
