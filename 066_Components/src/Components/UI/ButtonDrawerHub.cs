/*
 * Groups several ButtonDrawer instances so only one drawer is open at a time, with a shared
 * background behind it. The setters fan arrays out to the drawers by index, and onClick reports
 * the drawer index plus the button index inside that drawer.
 */
using System;
using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// 按钮抽屉集线包装
    /// 点击按钮tab后展开抽屉，隐藏其他抽屉
    /// </summary>
    public class ButtonDrawerHub : MonoBehaviour
    {
        [SerializeField] ButtonDrawer[] drawers;
        [SerializeField] Transform tfBg;


        public bool show
        {
            set => this.gameObject.SetActive(value);
        }

        public string[] buttonTabs
        {
            set
            {
                // Only the first min(labels, drawers) drawers are updated. Extra labels are
                // dropped, and extra drawers keep their old tab text.
                int offset = Mathf.Min(value.Length, drawers.Length);
                for (int i = 0; i < offset; i++)
                {
                    drawers[i].buttonTab = value[i];
                }
            }
        }

        public string[][] buttons
        {
            set
            {
                int offset = Mathf.Min(value.Length, drawers.Length);
                for (int i = 0; i < offset; i++)
                {
                    drawers[i].buttons = value[i];
                }
            }
        }

        public string[][] pressTips
        {
            set
            {
                // Unlike the other setters this is not clamped: value needs at least one entry per
                // drawer.
                for(int i = 0; i < drawers.Length; i++)
                {
                    drawers[i].pressTips = value[i];
                }
            }
        }

        public Action<int, int> onClick//按钮所在抽屉，抽屉内按钮次序
        {
            set
            {
                for (int i = 0; i < drawers.Length; i++)
                {
                    // Copy so each drawer reports its own index. Example: button 2 in drawer 1
                    // calls value(1, 2).
                    int groupIdx = i;
                    drawers[i].onClickBtn = btnIdx => value(groupIdx, btnIdx);
                }

            }
        }

        void Awake()
        {
            ConnectDrawerTabs();
        }

        void ConnectDrawerTabs()
        {
            for (int i = 0; i < drawers.Length; i++)
            {
                int idx = i;
                drawers[idx].onClickTab = () =>
                {
                    // Closes every other drawer. The background then follows whether the clicked
                    // drawer is open.
                    for (int j = 0; j < drawers.Length; j++)
                    {
                        if (j != idx)
                            drawers[j].ShowDrawer = false;
                    }

                    bool drawerIsActive = drawers[idx].ShowDrawer;
                    if (drawerIsActive)
                    {
                        // The background moves to last sibling first, then the drawer. The open
                        // drawer is therefore drawn above the background, and the background above
                        // the other drawers.
                        tfBg.SetAsLastSibling();
                        drawers[idx].transform.SetAsLastSibling();
                    }
                    tfBg.gameObject.SetActive(drawerIsActive);
                };
            }
        }

        public void HideDrawers()
        {
            for(int i = 0; i < drawers.Length; i++)
            {
                drawers[i].ShowDrawer = false;
            }
            tfBg.gameObject.SetActive(false);
        }
    }
}
