/*
 * Recolours a set of texts for a positive or negative result. It copies the vertical gradient from
 * one of two reference texts onto each text in changeColorTexts.
 */
using System.Collections.Generic;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Balance
{
    public class TextColorSwitcher : MonoBehaviour
    {
        [SerializeField]
        Text positiveColorText;
        [SerializeField]
        Text negativeColorText;
        [SerializeField]
        List<Text> changeColorTexts;

        public void SwitchTextColor(bool isPositive)
        {
            var sourceText = isPositive ? positiveColorText : negativeColorText;
            foreach (var text in changeColorTexts)
            {
                TextVerticalGradientColor.CopyVerticalGradientColor(sourceText, text);
            }
        }
    }
}
