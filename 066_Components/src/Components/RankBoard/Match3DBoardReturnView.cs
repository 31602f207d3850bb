/*
 * Shows the return button only while the board model is visible; a click calls GA.Report and then
 * the model's onClose callback.
 */
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Components.RankBoard
{
    public class Match3DBoardReturnView : ModelingView<Match3DBoardViewModel>
    {
        [SerializeField] private FlagView vClose;
        public override Task UpdateView(Match3DBoardViewModel model)
        {
            vClose.Show(model.isShow).SetSingleListener(() =>
            {
                GA.Report(GADesigns.MatchClickReturn);
                model.onClose?.Invoke();
            });

            return Task.CompletedTask;
        }
    }
}
