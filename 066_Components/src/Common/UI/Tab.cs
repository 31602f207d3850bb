/*
 * Turns pairs of toggle headers and content objects into tabs. Awake hides every page, subscribes
 * each header so that turning it on shows its page, then activates the default page. SwitchTo only
 * turns a header on, and that header's listener does the swap, hiding the previous page.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Common.UI
{
    public class Tab : MonoBehaviour
    {
        [Serializable]
        public class TabPage
        {
            public Toggle Header;
            public GameObject Content;
        }

        [SerializeField] TabPage[] Pages;

        [SerializeField] int defaultActivePage;

        TabPage m_activePage;

        void Awake()
        {
            if (Pages.Length == 0)
                return;

            // 初始化页面
            for (int i = 0; i < Pages.Length; i++)
            {
                var page = Pages[i];
                SetPageActive(page, false);
                // 监听切页响应
                page.Header.onValueChanged.AddListener(isOn => {
                    if (isOn)
                        OnToggleToPage(page);
                });
            }

            // m_activePage is set before the default header is turned on, so if the listener fires
            // it sees that page as already active and returns.
            m_activePage = Pages[defaultActivePage];
            Pages[defaultActivePage].Header.isOn = true;
            SetPageActive(Pages[defaultActivePage], true);
        }

        public void SwitchTo(int index)
        {
            // Out-of-range indexes and the already active page are ignored.
            if (index >= 0 && index < Pages.Length &&
                Pages[index] != m_activePage)
                Pages[index].Header.isOn = true;
        }

        void OnToggleToPage(TabPage page)
        {
            if (page == null)
                return;

            if (page == m_activePage)
                return;

            // 处理当前激活页面
            if (m_activePage != null)
                SetPageActive(m_activePage, false);
            m_activePage = page;
            SetPageActive(m_activePage, true);
        }

        void SetPageActive(TabPage page, bool isActive)
        {
            page.Content.SetActive(isActive);
        }
    }
}
