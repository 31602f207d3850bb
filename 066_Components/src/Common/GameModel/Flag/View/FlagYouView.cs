/*
 * Shows each seat's flag using youID as the value slot.
 */
namespace Common.GameModel.Flag.View
{
    public class FlagYouView : FlagViewHub<YouFlag>
    {
        protected override void UpdateModel(YouFlag model, ref float timeTaken)
        {
            Show(model.index, model.youID);
        }
    }
}
