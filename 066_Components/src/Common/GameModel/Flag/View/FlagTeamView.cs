/*
 * Shows each seat's flag using its team index as the value slot.
 */
namespace Common.GameModel.Flag.View
{
    public class FlagTeamView : FlagViewHub<TeamFlag>
    {
        protected override void UpdateModel(TeamFlag model, ref float timeTaken)
        {
            Show(model.index, model.teamIndex);
        }
    }
}
