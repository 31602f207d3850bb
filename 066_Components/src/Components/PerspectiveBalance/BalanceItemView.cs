/*
 * Holds a named signed amount and shows it as one line of text. The line is tinted by sign when a
 * colour switcher is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Components.UI;

namespace Components.PerspectiveBalance
{
    [System.Serializable]
    public class BalanceItem
    {
        public string name;
        public long count;

        public BalanceItem(string name, long count)
        {
            this.name = name;
            this.count = count;
        }
    }

    public class BalanceItemView : MonoBehaviour
    {
        [SerializeField] FlagView showText;
        [SerializeField] BalanceNumTextColorSwitcher colorSwitcher;

        /// <summary>
        /// For example, name "Tax" with count -20 gives "Tax -20", and a count of 0 gives "Tax +0".
        /// </summary>
        const string showFormat = "{0} {1:+#;-#;+0}";
        public void Show(BalanceItem item)
        {
            showText.Show(string.Format(showFormat, item.name, item.count));
            if (colorSwitcher != null)
                colorSwitcher.SwitchTextColor(showText.txtInfo, item.count);
        }
    }
}
