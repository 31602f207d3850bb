/*
 * Fills one player's row of an appended balance display from a BalanceAppendSimpleView.Model: the
 * signed money text, its colour, the arrow direction and the player's portrait.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

using Components.PerspectiveBalance;

using ViewComponents.Runtime.Script.Ext;
using Components.UI.PlayerList;

namespace Components.Balance
{
    public class BalanceAppendInfoView : MonoBehaviour
    {
        [SerializeField] Text _money;
        [SerializeField] Object _portrait;
        [SerializeField] Transform _resultArrow;
        [SerializeField] BalanceNumTextColorSwitcher textColorSwitcher;
        const string format = "+#;-#";

        public void UpdateView (BalanceAppendSimpleView.Model model)
        {
            // Example: a wuxing of 150 shows "+150" and -30 shows "-30".
            _money.text = model.wuxing.ToString(format);
            textColorSwitcher.SwitchTextColor(_money, model.wuxing);
            // Mathf.Sign gives 1 or -1, so the arrow's x scale mirrors it to point the other way
            // for a loss.
            _resultArrow.localScale = new Vector3(Mathf.Sign(model.wuxing), 1, 1);
            _portrait.ParseComponent<IPortraitRenderer>().Show(model.user);
        }
    }
}
