/*
 * Colors one player's name by copying the vertical gradient from one of two reference texts,
 * picked by isSelf. viewIndex must fall within playerNameTexts.
 */
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace HZZZMJ.Balance.View
{
    public class PlayerNameColorSwitch : MonoBehaviour
    {
        [SerializeField] 
        private Text[] playerNameTexts;
        [SerializeField] 
        private Text selfNameColorReferText;
        [SerializeField] 
        private Text otherNameColorReferText;

        public void SetPlayerNameTextColor(int viewIndex, bool isSelf)
        {
            var t = playerNameTexts[viewIndex];
            TextVerticalGradientColor.CopyVerticalGradientColor(isSelf ? selfNameColorReferText : otherNameColorReferText, t);
        }
    }
}
