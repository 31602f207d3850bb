/*
 * Shows the last game's scores on a scoreboard, or clears and hides it when the model is a reset.
 */
using Components.UI;
using Components;
using UnityEngine;

namespace Common.GameModel.View
{
    public class LastGameScoreView : ModelingViewInTime<LastGameScoreModel>
    {
        [SerializeField]
        private ScoreboardView vScoreboard;

        /// <summary>
        /// timeTaken is left unchanged.
        /// </summary>
        protected override void UpdateModel(LastGameScoreModel model, ref float timeTaken)
        {
            if (model.isReset)
            {
                vScoreboard.Clear();
                vScoreboard.Show(false);
            }
            else
            {
                vScoreboard.Show(model.scores);
            }
        }
    }
}
