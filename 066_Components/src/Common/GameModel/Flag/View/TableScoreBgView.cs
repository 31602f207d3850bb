/*
 * Uses only seat slot 0, showing value 1 when model.show is set and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameModel.Flag.View
{
    public class TableScoreBgView : FlagViewHub<TableScoreBgFlag>
    {
        protected override void UpdateModel(TableScoreBgFlag model, ref float timeTaken)
        {
            Show(0, model.show ? 1 : 0);
        }
    }
}
