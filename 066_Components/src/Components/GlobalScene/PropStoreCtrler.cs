/*
 * Runs the prop store: `Show` loads the seeds for sale (or the forced seeds) and the pay channels.
 * `OnGetSeeds` then sorts, filters and groups them into a two-level page tree, picks the first
 * page and seed, and pushes a showcase model. Tab and seed clicks push the showcase or a detail
 * panel again, and buy clicks go to the buy controller. Its callbacks refresh the user, guide the
 * player when they lack gems or wuxing, or notify the caller. The current Option and page tree
 * stay in fields, so tab switches, `Close` and purchase callbacks all act on the data from the
 * last `Show`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.DataCenter;
using Components.GamePropsStore.Scripts.View;
using Components.Prop;
using Components.Prop.Extension;
using Components.Pay.View;
using static Components.Prop.View.PropPanel;
using Components.Topic;
using Components.UI.Showcase;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using UniRx;
using UnityEngine;
using UnityEngine.Events;

namespace Components.GlobalScene
{
    public class PropStoreCtrler : SubCtrler
    {
        /// <summary>
        /// `All` names the root page of the tree and `Other` is the page name passed to
        /// `MakeFreeItemsAsOtherPage`.
        /// </summary>
        private const string All = "全部";
        private const string Other = "其他";

        private readonly RewardPreview.RewardPreviewCtrler _rewardPreviewCtrler;
        private readonly Prop.PropBuyCtrler _propBuyCtrler;
        private readonly User.UserCtrler _userCtrler;
        private readonly GuideCtrler _guideCtrler;
        private readonly Components.DataCenter.GlobalDataCenter _database;
        private readonly DataBaseUpdater _dataBaseUpdater;
        private PropPanelCtrler propPanelCtrler;
        /// <summary>
        /// Must be assigned by the owner before any purchase succeeds, because `OnBuyPropSeedSucc`
        /// dereferences it without a null check.
        /// </summary>
        public RealTimeCommunicationCtrler realTimeCommunicationCtrler;

        // 商品数据
        private IEnumerable<PropertySeed> _allSeeds;
        /// <summary>
        /// Rebuilt on every successful `Show`; null until then, which makes `ShowShowcase` and so
        /// `Close` push nothing.
        /// </summary>
        private ShowcasePage<PropertySeed> _rootPage;
        /// <summary>
        /// The page chosen by `GetFrontPage` or by the last tab click; `_showPage` is then resolved
        /// from it by `GetShowPage`.
        /// </summary>
        private ShowcasePage<PropertySeed> _frontPage;
        private ShowcasePage<PropertySeed> _showPage;
        /// <summary>
        /// Page name used when a seed's sorted type list contains a null entry.
        /// </summary>
        const string Undefined = "未定义";
        private Action<PropertySeed> _buyCtrler;

        /// <summary>
        /// Invoked with the suggested props when the player accepts a guide dialog that offers
        /// props rather than store seeds.
        /// </summary>
        public Action<IEnumerable<Nornerio.CoreData.Prop.Property>> GuidePropIds;

        public class Option
        {
            public string CustomTitle;
            public Func<PropertySeed, bool> Filter;
            public string SelectedSeedId;
            public PropType[] LocatingTypePath;

            // 高亮某些道具
            public IEnumerable<string> HighlightSeedIds;

            // 关闭时回调
            public Action OnClose;

            // 成功购买道具的回调
            public Action<PropertySeed, Property> OnBuySeed;

            // 只显示特定的seed的商店
            public IEnumerable<PropertySeed> ForceShowSeeds;
            /// <summary>
            /// Only read when an option is given; a null option falls back to `PropStore`, but a
            /// given option uses whatever value this field holds.
            /// </summary>
            public SeedShowcaseType SeedShowcaseType;

            /// <summary>
            /// Overrides the default grouping path; each returned name is one level of the page
            /// tree under the root.
            /// </summary>
            public Func<PropertySeed, string[]> GetSeedPageNames;
        }

        /// <summary>
        /// Set by `OnGetSeeds` and read later by `Close`, the showcase title and the purchase
        /// success callback, so it always reflects the last completed `Show`.
        /// </summary>
        private Option _option;

        /// <summary>
        /// Wires the buy controller's shortage and success callbacks back into this controller, so
        /// purchase results flow through `OnNotEnoughMoney`, `OnGemNotEnough` and
        /// `OnBuyPropSeedSucc`.
        /// </summary>
        public PropStoreCtrler(QueuedModelingViewController parentCtrler, User.UserCtrler userCtrler,
            Components.DataCenter.GlobalDataCenter database, DataBaseUpdater dataBaseUpdater, GuideCtrler guideCtrler,
            RewardPreview.RewardPreviewCtrler rewardPreviewCtrler)
        {
            parent = parentCtrler;
            _propBuyCtrler = new Prop.PropBuyCtrler
            {
                parent = parentCtrler,
                payCtrler = new TA.PayCtrler(parentCtrler),
                OnNotEnoughMoney = OnNotEnoughMoney,
                onBuySucc = OnBuyPropSeedSucc,
                OnGemNotEnough = OnGemNotEnough,
            };
            _userCtrler = userCtrler;
            _guideCtrler = guideCtrler;
            _database = database;
            _dataBaseUpdater = dataBaseUpdater;
            _rewardPreviewCtrler = rewardPreviewCtrler;
            propPanelCtrler = new PropPanelCtrler();
        }
        
        public Prop.PropBuyCtrler GetPropBuyCtrler()
        {
            return _propBuyCtrler;
        }

        /// <summary>
        /// Re-initialises the buy controller on each login success topic.
        /// </summary>
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            //监听登录成功 
            yield return topics.Subscribe((LoginSuccessTopic topic) => { _propBuyCtrler.Init(); });
        }

        /// <summary>
        /// With `ForceShowSeeds` set, the seed sync is skipped. The pay-channel sync always runs,
        /// but its result is dropped and its errors become an empty array, so it only delays
        /// display until channels are loaded. The stream emits the true returned by `OnGetSeeds`,
        /// and errors from the seed fetch reach `OnError` and still propagate.
        /// </summary>
        public IObservable<bool> Show(Option option = null)
        {
            // Runs before the fetch, and clears the store highlight only when no filter is given.
            UpdateHighlightInfo(option);

            // 获取数据
            return
                (option?.ForceShowSeeds != null
                    ? Observable.Return(option.ForceShowSeeds)
                    : _dataBaseUpdater.GetOrSyncSeedsForSale())
                .ContinueWith((IEnumerable<PropertySeed> seeds) =>
                    _dataBaseUpdater
                        .GetOrSyncSupportPayChannels()
                        .Catch((Exception e) => Observable.Return(Array.Empty<PayChannel>()))
                        .Select(_ => seeds))
                .Select(seeds => (seeds, option))
                .Select(OnGetSeeds)
                .DoOnError(OnError);
        }

        /// <summary>
        /// 打开产品商店的通用方法
        /// </summary>
        /// <param name="type">打开的道具界面类型</param>
        /// <param name="HighlightSeedIds">高亮的道具</param>
        public IObservable<bool> Show(PropertyRewardType type, IEnumerable<string> HighlightSeedIds = null,
            Action OnClose = null,StoredItemType storedItemType=StoredItemType.Null)
        {
            // Keeps seeds with any reward of the given type; for `store` rewards the stored item
            // type must also match. For example, `type=store` with a given stored item type passes
            // only seeds holding a store reward of that item type.
            return Show(new Option
            {
                Filter = (PropertySeed seed) =>
                    seed.AnyReward(r => r.type == type &&
                                        (type != PropertyRewardType.store ||
                                         r.GetStoredItemType() == storedItemType)),
                CustomTitle = $"购买{type.GetRewardName(storedItemType)}道具",
                HighlightSeedIds = HighlightSeedIds,
                OnClose = OnClose
            });
        }

        /// <summary>
        /// Hides the showcase with the existing page tree, then calls the caller's `OnClose`.
        /// `OnClose` is invoked even when nothing was shown yet.
        /// </summary>
        public void Close(SeedShowcaseType showcaseType = SeedShowcaseType.PropStore)
        {
            ShowShowcase(false, false, null, showcaseType);
            _option?.OnClose?.Invoke();
            App.memoryManager.RequireFreeMemory(false);
            Prop.GAImportProp.PropStore.Show(false);
        }

        /// <summary>
        /// 点击道具seed打开道具详情
        /// </summary>
        public void ShowSeedPanel(PropertySeed seed, Prop.PropEffectMode effectMode, string customTitle = null,
            bool autoCloseAfterClickBuy = true, Action onClose = null, Action onBuy = null)
        {
            // Any open reward preview is closed before the new panel model is built.
            _rewardPreviewCtrler.Close();
            var model = new Prop.View.PropPanel.Model
            {
                propEffectMode = effectMode,
                prop = seed,
                customTitle = customTitle,
                getCurrentTime = () => _database.NowMsInPropSvr,
                onClickReward = rewards =>
                {
                    // Choosing an item inside the preview reopens this panel for it; the cast
                    // requires that item to be a `PropertySeed`.
                    _rewardPreviewCtrler.Show(rewards, seed, new[] { seed }, effectMode, false, (Property prop) =>
                    {
                        ShowSeedPanel(((PropertySeed)prop), effectMode, null);
                    });
                },
                onShowStateClose = (bool isCloseByUser) =>
                {
                    // Only closes the preview if it was opened from this same effect mode, so a
                    // preview owned by another panel is left open.
                    if (_rewardPreviewCtrler.Source == effectMode)
                    {
                        _rewardPreviewCtrler.Close();
                    }

                    onClose?.Invoke();
                },
                onCheckVersionUpdate = () =>
                {
                    App.VersionUpdate.ManualCheck(true);
                    Prop.GAImportProp.CheckVersionUpdateOnPropPanel(effectMode);
                },
                showUpdateBtn = App.VersionUpdate.IsAllowManualCheck,
                autoCloseAfterClickBuy = autoCloseAfterClickBuy,
                supportPayChannels = seed?.buyAppearance,
            };

            model.onBuy = (propertySeed) =>
            {
                OnBuySeed(propertySeed);
                onBuy?.Invoke();
            };

            // A null seed skips this branch. For money-priced seeds, the panel uses the cached
            // channel list filtered by the seed's appearance, while a fresh sync is started only
            // to refresh that cache.
            if (seed?.seedPriceType == SeedPriceType.Money)
            {
                model.onBuyWithMoney = (propertySeed, channel, _) =>
                {
                    OnBuySeedWithChannel(propertySeed, channel, _);
                    onBuy?.Invoke();
                };

                model.supportPayChannels =
                    BuyAppearanceUtils.FilterPayChannel(seed.buyAppearance, _dataBaseUpdater.GetSafeSupportPayChannels());
                _dataBaseUpdater.GetOrSyncSupportPayChannels().ForceRun();
            }

            // The embedded panel inside the showcase stays open after buying, whatever the caller
            // passed.
            if (effectMode == PropEffectMode.StoreEmbedded)
            {
                model.autoCloseAfterClickBuy = false;
            }

            // The model is pushed only from the callback, after `FillSeedReward` has filled the
            // seed's rewards.
            propPanelCtrler.FillSeedReward(model.Prop,
                () => { PushToViewNoBlocking(model); });
        }

        /// <summary>
        /// Without a filter the store is a general visit, so the archived highlight is cancelled
        /// and the highlight view hidden.
        /// </summary>
        private void UpdateHighlightInfo(Option option)
        {
            if (option == null || option.Filter == null)
            {
                App.gameArchive.CancelStoreHighlight();
                PushToView(new StoreHighlightView.Model { isShow = false });
            }
        }

        private bool OnGetSeeds((IEnumerable<PropertySeed> seeds, Option option) data)
        {
            _option = data.option;
            // `OrderBy` is deferred, so the sort with `PropertySeed.Compare` runs again each time
            // `_allSeeds` or the filtered sequence is enumerated.
            _allSeeds = data.seeds.OrderBy(s => s, Comparer<PropertySeed>.Create(PropertySeed.Compare));

            // 过滤
            var Seeds = _option?.Filter == null ? _allSeeds : _allSeeds.Where(_option.Filter);

            // 分组
            _rootPage = ShowcasePage<PropertySeed>.Build(All, Seeds, _option?.GetSeedPageNames ?? GetSeedPageNames);
            // `NeedTop` decides which type pages go first.
            _rootPage.SortPage(new PropTypesSorter(NeedTop).SortPageByTypes);
            _rootPage.MakeFreeItemsAsOtherPage(Other);
            // `Item2` is the seed to preselect, and is non-null only when `SelectedSeedId`
            // matched.
            var selected = GetFrontPage(_rootPage, _option);
            _frontPage = selected.Item1;

            var showcaseType = _option?.SeedShowcaseType ?? SeedShowcaseType.PropStore;
            ShowShowcase(true, true, selected.Item2, showcaseType);

            Prop.GAImportProp.PropStore.Show(true);
            return true;
        }

        /// <summary>
        /// Priority: a page holding `SelectedSeedId`, then the page at `LocatingTypePath`, then the
        /// leaf page with the most highlighted seeds, then the first top-level page.
        /// </summary>
        private ValueTuple<ShowcasePage<PropertySeed>, PropertySeed> GetFrontPage(ShowcasePage<PropertySeed> root,
            Option option)
        {
            // An empty tree shows the root itself.
            if (root.Children.Count == 0)
            {
                return (root, null);
            }

            // 指定道具
            if (option?.SelectedSeedId != null)
            {
                foreach (var child in Foreach(root))
                {
                    var seed = child.Items.FirstOrDefault(s => s.seedId == option.SelectedSeedId);
                    if (seed != null)
                    {
                        return (child, seed);
                    }
                }
            }

            // 优先跳转到指定类型下
            if (option != null)
            {
                if (option.LocatingTypePath?.Length > 0)
                {
                    var target = FindMatchTypes(root, option.LocatingTypePath);
                    if (target != null)
                    {
                        return (target, null);
                    }
                }
            }

            // 寻找高亮分组
            var highlightSet = new HashSet<string>(option?.HighlightSeedIds ?? Enumerable.Empty<string>());
            if (highlightSet.Count == 0)
            {
                // With nothing to highlight, the first top-level page is used, whether or not it
                // has children.
                return (root.Children[0], null);
            }

            // A strict `>` keeps the earlier page on ties. If no leaf holds any highlighted seed,
            // `best` stays the root, and `GetShowPage` then opens the first top-level page.
            int max = 0;
            var best = root;
            foreach (var child in Foreach(root))
            {
                var count = child.Items.Count(i => highlightSet.Contains(i.seedId));
                if (count > max)
                {
                    max = count;
                    best = child;
                }
            }

            return (best, null);
        }

        /// <summary>
        /// Yields leaf pages for a two-level tree: top-level pages without children, plus every
        /// second-level child. Deeper pages are not visited.
        /// </summary>
        private IEnumerable<ShowcasePage<PropertySeed>> Foreach(ShowcasePage<PropertySeed> root)
        {
            foreach (var level1 in root.Children)
            {
                if (level1.Children.Count == 0)
                {
                    yield return level1;
                }

                foreach (var child in level1.Children)
                {
                    yield return child;
                }
            }
        }

        // 0 匹配子类型, 1 匹配孙类型
        ShowcasePage<T> FindMatchTypes<T>(ShowcasePage<T> root, PropType[] types)
        {
            // Maps each level to the first type name given for it, so later duplicates at one
            // level are ignored; `maxLevel` bounds the descent.
            var typeMap = types.GroupBy(t => t.typeLevel)
                .ToDictionary(t => t.Key, t => t.First().typeName);
            var maxLevel = typeMap.Keys.Max();

            // Level 0 is matched against the root's children. When a level is listed, it descends
            // into the child with that name and keeps that child as the fallback. When a level is
            // not listed, it searches every child one level deeper. For example, with levels
            // `{0:"A",1:"B"}` and no `B` under `A`, it returns `A`.
            ShowcasePage<T> FindPage(ShowcasePage<T> page, int level, ShowcasePage<T> @default)
            {
                if (page == null)
                {
                    return null;
                }

                if (level > maxLevel)
                {
                    return page;
                }

                if (!typeMap.TryGetValue(level, out var target))
                {
                    return page.Children.Select(c => FindPage(c, level + 1, null)).FirstOrDefault(p => p != null) ?? @default;
                }

                var sub = page.Children.FirstOrDefault(p => p.PageName == target);
                if (sub != null)
                {
                    return FindPage(sub, level + 1, sub);
                }

                return @default;
            }

            // Starts with no fallback, so a miss at level 0 returns null and `GetFrontPage` falls
            // through to highlights.
            return FindPage(root, 0, null);
        }

        void OnError(Exception exception)
        {
            Prop.GAImportProp.PropStore.Error();
        }

        void ShowShowcase(bool show, bool forcePlayOpenAnim = false, PropertySeed selectedSeed = null,
            SeedShowcaseType showcaseType = SeedShowcaseType.PropStore)
        {
            // Nothing has been built before the first `OnGetSeeds`, so nothing is pushed.
            if (_rootPage == null) return;
            _showPage = GetShowPage(_rootPage, _frontPage);
            // Without an explicit seed, the first item of the resolved page is preselected and
            // opened in the panel.
            if (selectedSeed == null && _showPage.Items.Count > 0)
            {
                selectedSeed = _showPage.Items[0];
            }

            var model = new SeedShowcaseModel
            {
                Show = show,
                CustomTitle = _option?.CustomTitle ?? "道具店",
                RootItemPage = _rootPage,
                SelectedPage = _frontPage,
                OnClickItem = OnClickSeed,
                OnSwitchPage = (ShowcasePage<PropertySeed> page) => OnSwitchTypePage(page, showcaseType),
                OnClickCloseView = () => Close(showcaseType),
                ForcePlayOpenAnimation = forcePlayOpenAnim,
                SelectedItem = selectedSeed,
                SeedShowcaseType = showcaseType
            };

            // Restore-purchase is offered only in the normal prop store, and only when the buy
            // controller allows it.
            if (showcaseType == SeedShowcaseType.PropStore && _propBuyCtrler.CanRestorePurchase())
            {
                model.OnClickRestorePurchase = _propBuyCtrler.RestorePurchase;
            }

            PushToView(model);
            // 打开首个打开的商品
            ShowSeedPanel(selectedSeed, Prop.PropEffectMode.StoreEmbedded);
        }

        /// <summary>
        /// A null selection means the root. The root resolves to its first child's first child, or
        /// that child if it is a leaf. A top-level page resolves to its first child, or itself. A
        /// second-level page is kept. For example, with root `[A[A1,A2],B]`: null gives `A1`, `B`
        /// gives `B`, and `A2` gives `A2`.
        /// </summary>
        ShowcasePage<T> GetShowPage<T>(ShowcasePage<T> rootPage, ShowcasePage<T> selectedPage)
        {
            ShowcasePage<T> result = null;

            selectedPage = selectedPage ?? rootPage;
            if (selectedPage.Parent == null)
            {
                // A root with no children is shown whole, so all items appear on the right.
                if (selectedPage.Children.Count == 0) // 没有选择任何页面，右边显示全部物品
                {
                    result = rootPage;
                }
                else // 默认打开第一个页面
                {
                    selectedPage = rootPage.Children[0];
                    if (selectedPage.Children.Count > 0)
                    {
                        result = selectedPage.Children[0];
                    }
                    else
                    {
                        result = selectedPage;
                    }
                }
            }
            else if (selectedPage.Parent == rootPage)
            {
                if (selectedPage.Children.Count > 0)
                {
                    result = selectedPage.Children[0];
                }
                else
                {
                    result = selectedPage;
                }
            }
            else if (selectedPage.Parent.Parent == rootPage)
            {
                result = selectedPage;
            }
            else
            {
                throw new Exception("不支持两层以上的节点");
            }

            return result;
        }

        /// <summary>
        /// Default grouping path: the seed's sorted types, one page name per level.
        /// </summary>
        string[] GetSeedPageNames(PropertySeed seed)
        {
            return seed.types.GetSortedTypes().Select(t => t?.typeName ?? Undefined).ToArray();
        }

        /// <summary>
        /// A type goes to the top when its `topWhenMatch` rule matches the user's current scene; a
        /// null type never does.
        /// </summary>
        bool NeedTop(PropType type)
        {
            if (type == null) return false;
            return HyperlinkMatcher.IsMatchNowUserScene(type.topWhenMatch);
        }

        //点击主页面的tab
        private void OnSwitchTypePage(ShowcasePage<PropertySeed> page, SeedShowcaseType seedShowcaseType)
        {
            // Storing the page makes later pushes keep this tab. Passing no seed reselects the
            // first item of the new page, without replaying the open animation.
            _frontPage = page;
            ShowShowcase(true, false, showcaseType: seedShowcaseType);
            Prop.GAImportProp.PropStore.ClickTypeTab(page.PageName);
        }

        // 点击某个商品
        void OnClickSeed(PropertySeed seed)
        {
            ShowSeedPanel(seed, Prop.PropEffectMode.StoreEmbedded);
            Prop.GAImportProp.PropStore.ClickSeed(seed);
        }

        //点击购买商品
        public void OnBuySeed(PropertySeed seed)
        {
            // The click topic is published before the purchase starts, so it is recorded even if
            // the purchase fails.
            App.Topics.Publish(
                App.database.BuildActionClickTopic(Topic.ActionTopic.ClickId.ClickBuyProp));
            _propBuyCtrler.BuyPropSeed(seed);
        }

        //点击购买商品
        public void OnBuySeedWithChannel(PropertySeed seed, PayChannel channel, bool stayInChoiceView)
        {
            App.Topics.Publish(App.database.BuildActionClickTopic(Topic.ActionTopic.ClickId.ClickPayProp));
            _propBuyCtrler.BuyPropSeed(seed, channel, stayInChoiceView);
        }

        // 道具购买成功的回调
        void OnBuyPropSeedSucc(PropertySeed seed, Property prop)
        {
            // Refreshes user info and checks the new prop for microphone handling, then forwards
            // the result to the caller's `OnBuySeed`.
            _userCtrler.RefreshUserInfo();
            realTimeCommunicationCtrler.CheckMicrophoneProp(new []{prop}, 0);
            _option?.OnBuySeed?.Invoke(seed, prop);
        }

        // 有宝石不足
        private void OnGemNotEnough(PropertySeed seed)
        {
            // The shortfall is price minus current gems; for example, a price of 100 with 30 gems
            // asks for 70.
            ShowGuide(_guideCtrler.GuideProp(PropertyRewardType.gem, seed.seedPrice - _database.Gem));
        }

        // 金钱不足
        void OnNotEnoughMoney(PropertySeed seed)
        {
            ShowGuide(_guideCtrler.GuideProp(PropertyRewardType.wuxing, seed.seedPrice - _database.Wuxing));
        }

        /// <summary>
        /// When suggested props exist, confirming passes them to `GuidePropIds`. Otherwise
        /// confirming reopens the store filtered to the needed resource, with the suggested seeds
        /// highlighted. Analytics are recorded in both cases, whichever button was pressed.
        /// </summary>
        void ShowGuide(GuidePropResult guideProp)
        {
            ConfirmationBox.ShowMessage(guideProp.Tips, (bool yes, object obj) =>
            {
                if (guideProp.SuggestProps.Any())
                {
                    if (yes)
                    {
                        GuidePropIds?.Invoke(guideProp.SuggestProps);
                    }

                    Prop.GAImportProp.PropStore.GuideToPropWhenLack(guideProp.NeedResource, yes);
                }
                else
                {
                    if (yes)
                    {
                        // `ForceRun` is needed because `Show` returns a cold observable that does
                        // nothing until subscribed.
                        Show(guideProp.NeedResource, guideProp.SuggestSeeds.Select(s => s.seedId)).ForceRun();
                    }

                    Prop.GAImportProp.PropStore.GuideToStoreWhenLack(guideProp.NeedResource, yes);
                }
            }, ConfirmationBoxButtons.Yes, null, ButtonLayoutType.OKButtonOnRight);
        }
    }
}
