/*
 * Builds a row of toggle tabs from a list of items and passes their sizes to a ScrollSnap that
 * pages through them tabGroupCount at a time. ShowGroup tears down the previous tabs, creates one
 * per item with the front item toggled on, and registers BeforeMove and UpdateFocusElementIndex as
 * the paging callbacks. During a page move, every tab is switched off and locked. When the move
 * ends, the first tab of the new page is switched on, which runs its click action, and all tabs
 * are unlocked again.
 */
using System;
using System.Collections.Generic;
using UI.Extensions;
using UnityEngine;
using UnityEngine.UI;

namespace Prop.SeedShowcase
{
    public class TabGroupView : MonoBehaviour
    {
        [SerializeField] private TabView tabViewPrefab;
        [SerializeField] private Transform tabViewParent;
        [SerializeField] private ToggleGroup toggleGroup;
        public ScrollSnap tabScrollSnap;
        [SerializeField, Header("面板可显示标签数")] private int tabGroupCount;

        public TabView CreateTabView(string tabName, Action onToggle, bool isToggleOn)
        {
            var tabView = Instantiate(tabViewPrefab, tabViewParent);
            tabView.UpdateView(tabName, onToggle, isToggleOn, toggleGroup);
            return tabView;
        }

        private List<TabView> _tabViews = new List<TabView>();

        public void ShowGroup<T>(IReadOnlyList<T> tabs, T frontTab, Action<T> onClickTab, Func<T, string> tabName)
        {
            // Each tab is disposed first, which detaches its listener and toggle group before its
            // object is destroyed.
            _tabViews.ForEach(v => v.Dispose());
            _tabViews.ForEach(v => Destroy(v.gameObject));
            _tabViews.Clear();

            int index = 0;
            // The last item equal to frontTab wins; if nothing matches, the first tab is in front.
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabs[i].Equals(frontTab))
                {
                    index = i;
                }
            }
            
            var pos = new Rect[tabs.Count];
            for (var tabIndex = 0; tabIndex < tabs.Count; tabIndex++)
            {
                var tab = tabs[tabIndex];
                var view = CreateTabView(tabName(tab), () => onClickTab(tab), tabIndex == index);
                _tabViews.Add(view);
                pos[tabIndex] = view.GetComponent<RectTransform>().rect;
            }

            tabScrollSnap.UpdateScrollRectInfo(pos, tabGroupCount, index, BeforeMove, UpdateFocusElementIndex);
        }
        public void UpdateFocusElementIndex(int i)
        {
            // The forced toggle runs the tab's handler even if it is already on, so the new page's
            // first tab always fires its click action.
            _tabViews[i].SetToggle(true, true);
            _tabViews.ForEach(t => t.SetToggleInteractable(true));
        }

        private void BeforeMove()
        {
            _tabViews.ForEach(t =>
            {
                t.SetToggle(false, true);
                t.SetToggleInteractable(false);
            });
        }

        /// <summary>
        /// String tabs serve as their own displayed names.
        /// </summary>
        public void ShowGroup(IReadOnlyList<string> tabNames, string frontTabName, Action<string> onClickTab)
        {
            ShowGroup(tabNames, frontTabName, onClickTab, s => s);
        }
    }
}
