/*
 * An inspector-driven harness that feeds fake string-array items into a ShowcaseView. Ticking
 * runTestCase moves to the next canned case and runs it, and ticking runFreeDebug builds tabs from
 * the FreeDebugPanel counts. The items are turned into a page tree with ShowcasePage.Build and
 * shown with a model whose OnSwitchPage rebuilds the view with the clicked page selected. Each
 * cell gets a joined name, a random price type and a primitive cube.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Components.UI.Showcase;
using Prop.SeedShowcase;
using UnityEngine;
using Random = UnityEngine.Random;

// ReSharper disable once CheckNamespace

namespace Components.Prop.View
{
    [Serializable]
    public class ShowcaseViewTest
    {
        /// <summary>
        /// These act as one-shot buttons: Update clears each flag as soon as it reacts to it.
        /// </summary>
        [SerializeField] private bool runTestCase;
        [SerializeField] private int currentTestCase;
        [SerializeField] private bool runFreeDebug;
        private ShowcaseView _view;

        [Serializable]
        private class FreeDebugPanel
        {
            public int mainTabCount = 1;
            public int subTabCount = 1;
            public int itemCount = 1;
        }

        [SerializeField] private FreeDebugPanel _freeDebugPanel;

        public void Update(ShowcaseView view)
        {
            if (runTestCase)
            {
                runTestCase = false;
                _view = view;
                Action[] action = new Action[]
                {
                    TestShowcaseItems0, TestShowcaseItems4, TestShowcaseItems9, TestShowcaseItems10,
                    TestShowcaseItems15, TestShowcaseItems51, TestShowcaseItemsEmptyType,
                    TestTabs3, TestTabs4, TestTabs5, TestTabsManyTabs
                };
                // The index advances before running, so with currentTestCase at 0 the first run
                // executes index 1 (TestShowcaseItems4). After index 10 it wraps back to 0.
                currentTestCase++;
                if (currentTestCase >= action.Length) currentTestCase = 0;
                action[currentTestCase]();
               Debug.Log($"Run test case {currentTestCase}: {action[currentTestCase].GetMethodInfo().Name}");
            }

            if (runFreeDebug)
            {
                runFreeDebug = false;
                _view = view;
                TestFreeDebug();
            }
        }

        public void TestShowcaseItems0()
        {
            
            UpdateView(CreatItems(0));
        }

        void TestShowcaseItems4()
        {
            UpdateView(CreatItems(4));
        }

        void TestShowcaseItems9()
        {
            UpdateView(CreatItems(9));
        }

        void TestShowcaseItems10()
        {
            UpdateView(CreatItems(10));
        }

        void TestShowcaseItems15()
        {
            UpdateView(CreatItems(15));
        }

        void TestShowcaseItems51()
        {
            UpdateView(CreatItems(51));
        }
        
        void TestShowcaseItemsEmptyType()
        {
            UpdateView(CreatItems(51, true));
        }

        /// <summary>
        /// Every item is either the single entry "type" or an empty array, depending on emptyType.
        /// </summary>
        IEnumerable<string[]> CreatItems(int count, bool emptyType = false) //模拟store生成商品的函数（道具数量）
        {
            var items = new string[count][];
            for (var i = 0; i < items.Length; i++)
            {
                items[i] = emptyType ? new string[0] : new[] {"type"};
                
            }

            return items;
        }

        void TestTabs3()
        {
            UpdateView(CreatTypeItems(3, new int[] {0, 4, 9, 15}));
        }

        void TestTabs4()
        {
            UpdateView(CreatTypeItems(4, new int[] {0, 4, 9, 15}));
        }

        void TestTabs5()
        {
            UpdateView(CreatTypeItems(5, new int[] {0, 4, 9, 15, 15}));
        }

        void TestTabsManyTabs()
        {
            UpdateView(CreatTypeItems(13, Enumerable.Repeat(15, 13)));
        }

        void TestFreeDebug()
        {
            UpdateView(CreatTypeItems(_freeDebugPanel.mainTabCount,
                Enumerable.Repeat(_freeDebugPanel.subTabCount, _freeDebugPanel.mainTabCount),
                _freeDebugPanel.itemCount));
        }

        // 返回一个字符串数组 包含主标签 sub标签 item
        IEnumerable<string[]> CreatTypeItems(int mainTabCount, IEnumerable<int> subTabCounts, int itemCount = 1)
        {
            var items = new List<string[]>();
            var mainTabIndex = 0;
            foreach (var subTabCount in subTabCounts)
            {
                if (mainTabIndex >= mainTabCount) break;
                for (var subTabIndex = 0; subTabIndex < subTabCount; subTabIndex++)
                {
                    items.AddRange(
                        Enumerable.Repeat(new[] {$"main{mainTabIndex}", $"sub{subTabIndex}"}, itemCount));
                }

                if (subTabCount == 0)
                {
                    items.AddRange(Enumerable.Repeat(new[] {$"main{mainTabIndex}"}, itemCount));
                }

                mainTabIndex++;
            }

            return items;
        }

        void UpdateView(IEnumerable<string[]> items)
        {
            // 根据items创建标签页
            //根
            var rootPage = ShowcasePage<string[]>.Build("all", items, i => i); // i => i 模拟Item
            // 创建节点和跳转函数 创建显示Item的上下文
            _view.UpdateView(TestCreateModel(rootPage, null), TestUpdateSingleView);
        }

        /// <summary>
        /// Random.Range with int bounds excludes the maximum, so the price type is 0, 1 or 2.
        /// </summary>
        Task TestUpdateSingleView(ShowcaseSingleView view, string[] item)
        {
            view.UpdateView(
                new ShowcaseSingleView.ShowcaseInfo {
                    showcaseName = string.Join("-", item),
                    price = "price",
                    priceType = (ShowcaseSingleView.PriceImageType) Random.Range(0,3)
                },
                () => { Debug.Log("click " + string.Join("-", item)); },
                tf =>
                {
                    var pfb = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    // The cube is parented to the transform the cell supplies and centred in it.
                    pfb.transform.parent = tf;
                    pfb.transform.localPosition = Vector3.zero;
                    return pfb.transform;
                },
                null
            );
            return Task.CompletedTask;
        }

        /// <summary>
        /// Switching a page calls UpdateView again with that page selected, so each tab click
        /// rebuilds the whole showcase.
        /// </summary>
        ShowcaseModel<string[]> TestCreateModel(ShowcasePage<string[]> root, ShowcasePage<string[]> selected)
        {
            return new ShowcaseModel<string[]>
            {
                Show = true,
                RootItemPage = root,
                SelectedPage = selected,
                OnClickItem = item => { Debug.Log("click " + string.Join("-", item)); },
                OnSwitchPage = page =>
                {
                    _view.UpdateView(TestCreateModel(root, page), TestUpdateSingleView);
                },
                OnClickRestorePurchase = () =>
                { 
                    Debug.Log("点击了恢复购买按钮");
                }
            };
        }
    }
}
