/*
 * Shows a player's money change on the result screen, then writes the new total to the VersusInfo
 * panel. Losses and zero change appear at once. Gains count up from zero with a DOTween tween and
 * a ticking sound, which stops when the tween completes.
 */
using System;
using DG.Tweening;
using Components.UI.VersusScreen;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Balance
{
    public class MoneyUpdater : MonoBehaviour
    {
        [SerializeField]
        VersusInfo playerInfo;
        [SerializeField]
        float moneyChangeDuration = 0.5f;
        [SerializeField]
        Text moneyChangeText;
        Tween moneyChangeTween;

        public void UpdateMoney(long oldMoney, long moneyChange)
        {
            if ( moneyChange <= 0)
            {             
                // Example: oldMoney 1000 with a change of -80 shows "-80" and sets 920. A change
                // of 0 shows "+0" through the third format section.
                moneyChangeText.text = moneyChange.ToString("+#;-#;+0");

                var updateMoney = oldMoney + moneyChange;
                playerInfo.SetMoney(updateMoney);
            }
            else
            {
                long animNum = 0;

                UIUtility.ToggleMoneyTickSfx(moneyChangeText, true);

                // Example: a change of 250 counts the text from +0 to +250 over
                // moneyChangeDuration. Only on completion does the panel get 1250 for an oldMoney
                // of 1000.
                moneyChangeTween = DOTween.To(
                    () => animNum,
                    x =>
                    {
                        animNum = x;
                        moneyChangeText.text = animNum.ToString("+#;-#;+0");
                    },
                    moneyChange,
                    moneyChangeDuration
                ).OnComplete(() =>
                {
                    var updateMoney = oldMoney + moneyChange;
                    playerInfo.SetMoney(updateMoney);
                    UIUtility.ToggleMoneyTickSfx(moneyChangeText, false);
                });
            }

        }

        public void Reset()
        {
            moneyChangeText.text = String.Empty;
            UIUtility.ToggleMoneyTickSfx(moneyChangeText, false);

            if (moneyChangeTween != null)
            {
                DOTween.Kill(moneyChangeTween);
            }
        }
    }
}
