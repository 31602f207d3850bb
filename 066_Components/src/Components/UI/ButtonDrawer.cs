/*
 * Drives a tab button that opens a drawer of text buttons, growing the button list from seed
 * templates when more labels arrive than buttons exist. The buttons setter builds or hides
 * buttons, and onClickBtn then wires clicks by index. A press tip from pressTips appears over a
 * button while the left mouse is held on it. onClickBtn binds only the buttons present when it is
 * assigned, so it should be set after buttons.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

using Object = UnityEngine.Object;

namespace Components.UI
{
    /// <summary>
    /// 按钮就链组件，目前使用控件组合方式
    /// </summary>
    public class ButtonDrawer : MonoBehaviour
    {
        [SerializeField] private GameObject goActive;
        [SerializeField] private Transform goDrawer;
        [SerializeField] private ButtonView btnTab;
        [SerializeField] private ButtonView[] bvSeedButtons;
        [SerializeField] private Vector2 offset;
        [SerializeField] private ButtonView[] bvButtons;
        [SerializeField] private FlagView fvPressTip;

        public bool show
        {
            set => goActive.SetActive(value);
        }

        public string buttonTab
        {
            set => btnTab.text = value;
        }

        public Action onClickTab
        {
            set
            {
                // Assigning removes every runtime listener on the tab first, so only the last
                // assigned action stays.
                System.Action onClick = value;
                Button.ButtonClickedEvent a = btnTab.onClick;
                a.RemoveAllListeners();
                a.AddListener(() => onClick());
            }
        }

        public void OnClickTab()
        {
            ShowDrawer = !ShowDrawer;
        }

        public bool ShowDrawer
        {
            get => goDrawer.gameObject.activeSelf;
            set => goDrawer.gameObject.SetActive(value);
        }

        public string[] buttons
        {
            set
            {
                int buttons = value.Length;
                int cButtons = bvButtons.Length;
                // With more labels than buttons the array is rebuilt. Slots below seedCount take
                // the seed buttons, slots below the old count keep the existing buttons, and the
                // rest are new clones.
                if (cButtons < buttons)
                {
                    int seedCount = bvSeedButtons.Length;
                    ButtonView[] bvs = new ButtonView[buttons];
                    for (int i = 0; i < buttons; i++)
                    {
                        if (i < seedCount)
                        {
                            bvs[i] = bvSeedButtons[i];
                        }
                        else if (i < cButtons)
                        {
                            bvs[i] = bvButtons[i];
                        }
                        else
                        {
                            // Example: with 3 seeds, slot 7 clones seed 1 (7 % 3) and shifts it by
                            // offset * 2 (7 / 3) from the seed's anchored position.
                            int offIdx = i / seedCount;
                            int seedIdx = i % seedCount;
                            ButtonView newBtn =
                                Object.Instantiate<ButtonView>(bvSeedButtons[seedIdx]);
                            RectTransform rect = newBtn.gameObject.transform as RectTransform;
                            rect.SetParent(goDrawer, false);
                            rect.anchoredPosition += offset * offIdx;
                            // Clones get press tip handlers here, because Awake only covered the
                            // buttons that existed at start.
                            AddPressEvent(newBtn, i);
                            bvs[i] = newBtn;
                        }
                    }

                    bvButtons = bvs;
                }
                else
                {
                    // When there are enough buttons, the surplus ones are hidden, not destroyed.
                    for (int i = buttons; i < cButtons; i++)
                    {
                        bvButtons[i].show = false;
                    }
                }

                for (int i = 0; i < buttons; i++)
                {
                    bvButtons[i].show = true;
                    // ButtonView's text setter hides a button whose label is null or empty,
                    // overriding the show = true above.
                    bvButtons[i].text = value[i];
                }
            }
        }

        public string[] pressTips { private get; set; } = null;

        public Action<int> onClickBtn
        {
            set
            {
                System.Action<int> onClick = value;
                for (int i = 0; i < bvButtons.Length; i++)
                {
                    // Copy so each listener keeps its own index instead of sharing the loop
                    // variable.
                    int idx = i;
                    bvButtons[idx].onClick.SetListener(() => onClick(idx));
                }
            }
        }

        void Awake()
        {
            for (int i = 0; i < bvButtons.Length; i++)
            {
                AddPressEvent(bvButtons[i], i);
            }
        }

        void AddPressEvent(ButtonView btn, int idx)
        {
            btn.onTapEvents.MouseDownEvent.SetListener(() => ShowPressTip(idx));
            btn.onTapEvents.MouseUpEvent.SetListener(() => HidePressTip(idx));
        }

        /// <summary>
        /// Index of the button whose tip is showing, or -1 for none.
        /// </summary>
        int pressedIdx = -1;

        void ShowPressTip(int idx)
        {
            // Buttons without a tip entry show nothing and leave pressedIdx unchanged.
            if (pressTips == null || idx >= pressTips.Length) return;
            pressedIdx = idx;
            fvPressTip.transform.SetAnchoredPosition(
                bvButtons[idx].transform.GetAnchoredPosition());
            // The tip takes the pressed button's anchored position and becomes the last sibling so
            // it draws on top.
            fvPressTip.transform.SetAsLastSibling();
            fvPressTip.Show(pressTips[idx],false);
            fvPressTip.Show(true);
        }

        void HidePressTip(int idx)
        {
            // A release hides only the tip it belongs to; an up event from another button is
            // ignored.
            if (idx == pressedIdx)
            {
                fvPressTip.Show(false);
                pressedIdx = -1;
            }
        }
    }
}
