/*
 * Shows a per-seat yes/no flag, slot 1 for yes and 0 for no. Each seat's FlagView comes from
 * PlayerPanelIndex.flagDunViewItem rather than viewPath.
 */
namespace Common.GameModel.Flag.View
{
    public class FlagDunView : FlagViewHub<DunFlag>
    {
        protected override Components.UI.FlagView GetFlagView(UnityEngine.Transform trans, int i)
        {
            return trans.GetChild(i).GetComponent<Components.UI.PlayerInfo.Common.PlayerPanelIndex>()?.flagDunViewItem?.GetComponent<Components.UI.FlagView>();
        }

        protected override void UpdateModel(DunFlag model, ref float timeTaken)
        {
            Show(model.index, model.yes ? 1 : 0);
        }
    }
}
