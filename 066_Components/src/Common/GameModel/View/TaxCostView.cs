/*
 * Shows a tax-cost notice for a few seconds, then, after a delay, subtracts the cost from every
 * player panel's txtWuXing counter.
 */
using GameBase;
using GameBase.EngineImport;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using Components.UI;
using GameModel;

namespace Common.GameModel.View
{
    public class TaxCostView : ModelingViewInTime<TaxCostModel>
    {
        [SerializeField]
        private FlagView tax;


        [SerializeField]
        string sInfo = "{1}消耗悟性:{0}";
        [SerializeField]
        float tShow = 2;
        [SerializeField]
        float tMoneyChangeDelay = 1;
        protected override void UpdateModel(TaxCostModel model, ref float timeTaken)
        {
            tax.Show(true, tShow);
            tax.ShowFormat(sInfo, model.number, model.taxType);

            // The subtraction is deferred by tMoneyChangeDelay and applies the same amount to
            // every panel. For example, number 5 with delay 1 lowers each counter by 5 after one
            // second.
            StartCoroutine(PureCoroutine.Delay(() =>
            {
                var playerPanels = PlayerViewHub.Instance.panels;
                foreach (var playerPanel in playerPanels)
                {
                    playerPanel.txtWuXing.AddNumber(-model.number);
                }
            }, tMoneyChangeDelay));

            // Assigns rather than adds, so any time already in timeTaken is replaced by the delay.
            timeTaken = tMoneyChangeDelay;
        }
    }
}
