/*
 * Minimal balance popup. One update sets the text colours from the result, sets the win or loss
 * background and fills the multiple, unit and money texts. It then shows itself and hides again
 * after playLenth seconds.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Components.PerspectiveBalance;
using GameBase;

namespace Components.Balance
{
    /// <summary>
    /// 极简结算界面
    /// </summary>
    public class BalanceSimple : ModelingViewInTime<BalanceSimpleModel>
    {
        [SerializeField] Text unit;
        [SerializeField] Text mutiple;
        [SerializeField] Text money;
        [SerializeField] GameObject multipleAndUnitView;
        [SerializeField] GameObject moneyGO;
        [SerializeField] GameObject gap;
        [SerializeField] BalanceNumTextColorSwitcher textColorSwitcher;
        [SerializeField] BackgroundUpdater bgUpdater;

        [SerializeField] float playLenth;

        /// <summary>
        /// Signed format: 5 gives "+5", -3 gives "-3" and 0 gives "+0".
        /// </summary>
        const string format = "+#;-#;+0";
        
        protected override void UpdateModel(BalanceSimpleModel model, ref float timeTaken)
        {
            // Kills the previous auto-hide without completing it, so a new result restarts the
            // timer instead of hiding at once.
            DOTween.Kill(this, false);
            // Colours follow the money change and fall back to the multiple. When both are null
            // the colours stay as they were.
            SetContentColor(model.moneyChange ?? model.multiple);
            SetBg(model.isWinner);
            SetContent(model);

            gameObject.SetActive(true);
            DOTween.Sequence()
            .AppendInterval(playLenth)
            .AppendCallback(()=>gameObject.SetActive(false))
            .SetId(this);
        }

        void SetContent(BalanceSimpleModel model)
        {
            multipleAndUnitView.SetActive(model.multiple.HasValue);
            if(model.multiple.HasValue)
            {
                mutiple.text = model.multiple?.ToString(format);
                // A null or empty unit name hides both the unit text and its gap.
                var showUnit = !string.IsNullOrEmpty(model.unitName);
                unit.text = model.unitName ?? string.Empty;
                unit.gameObject.SetActive(showUnit);
                gap.SetActive(showUnit);
            }
            moneyGO.SetActive(model.moneyChange.HasValue);
            if(model.moneyChange.HasValue)
            {
                money.text = model.moneyChange?.ToString(format);
            }
        }

        void SetContentColor(long? money)
        {
            if (money.HasValue)
            {
                textColorSwitcher.SwitchTextColor(unit, money.Value);
                textColorSwitcher.SwitchTextColor(mutiple, money.Value);
                textColorSwitcher.SwitchTextColor(this.money, money.Value);
            }
        }

        void SetBg(bool isWin)
        {
            bgUpdater.Reset();
            bgUpdater.UpdateBackground(isWin);
        }
    }
}
