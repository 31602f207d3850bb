/*
 * Tints a number text by copying the vertical gradient from one of two reference texts. Values
 * above zero take the positive one, while zero and negatives take the negative one.
 */
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PerspectiveBalance
{
    public class BalanceNumTextColorSwitcher : MonoBehaviour
    {
        [SerializeField] Text positiveColorText;
        [SerializeField] Text negativeColorText;

        public void SwitchTextColor(Text numText, long num)
        {
            var isPositive = num > 0;
            SwitchTextColor(numText, isPositive);
        }

        public void SwitchTextColor(Text numText, bool isPositive)
        {
            TextVerticalGradientColor.CopyVerticalGradientColor(isPositive ? positiveColorText : negativeColorText, numText);
        }
    }
}
