/*
 * Displays one kind of flag. Show acts only when the data's flag equals this view's flag. It then
 * activates itself, writes a signed number colored by its sign, and turns on the one toggle object
 * whose index equals num. A mismatch leaves the view as it was, so callers hide it first.
 */
using Components.Attributes;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PerspectiveBalance
{
    public class PlayerFlagDataView : MonoBehaviour
    {
        public PlayerFlag flag;

        [SerializeField, AllowNone] 
        private Text numText;

        [SerializeField, AllowNone] 
        private BalanceNumTextColorSwitcher textColorSwitcher;
        
        [SerializeField]
        private GameObject[] toggleGameObjects;

        public virtual void Show(PlayerFlagData flagData)
        {
            if (flag == flagData.flag)
            {
                gameObject.SetActive(true);

                if (numText != null)
                {
                    // The format +#;-#;0 renders 5 as "+5", -3 as "-3" and 0 as "0".
                    numText.text = flagData.num.ToString("+#;-#;0");

                    if (textColorSwitcher != null)
                    {
                        textColorSwitcher.SwitchTextColor(numText, flagData.num);
                    }
                }

                if (toggleGameObjects != null)
                {
                    toggleGameObjects.ForEach((go, index) =>
                    {
                        // For example, num 2 turns on only the third object; a num outside the
                        // array turns all of them off.
                        bool active = index == flagData.num;
                        go.SetActive(active);
                    });
                }
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
