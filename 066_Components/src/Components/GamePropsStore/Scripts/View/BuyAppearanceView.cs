/*
 * Shows the purchase-appearance tip popup by writing the given text into the text field of its
 * serialized FlagView.
 */
using UnityEngine;

namespace Components.GamePropsStore.Scripts.View
{
    /// <summary>
    /// 购买外观弹窗
    /// </summary>
    public class BuyAppearanceView : MonoBehaviour
    {
        [SerializeField]
        private Components.UI.FlagView tipTextView;

        public void UpdateModel(string tipText)
        {
            tipTextView.txtInfo.text = tipText;
        }
    }
}
