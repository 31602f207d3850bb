/*
 * Tests the prop and store code by building its models and views directly and reading what they
 * produce. Where PropPanel fills its lists privately, those members are reached through
 * reflection. Purchases run through a local Billing class that records each trade and answers one
 * settable transaction state, so each pay outcome can be driven in turn. The messages, background
 * checks and grants each outcome causes are then observed. Tests that replace the shared App
 * dependency container put it back in finally, and the static constructor registers the game
 * config before the class's first test touches App.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.Pay;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.RoomStoredItems;
using Components.TA;
using Components.TA.Delegates;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using Nornerio.CoreData.User;
using UniRx;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Components.Prop.PropEffectMode;

namespace Support.Tests
{
    /// <summary>
    /// The app's prop and store side (the views' data, not the Clojure prop system PropTests covers): the package
    /// list, a prop's reward panel and reward names, which view an effect level opens, a seed's price and validity
    /// texts, buying with money through the pay modules, and the host room's stored items.
    /// </summary>
    [Collection("Unity engine")]
    public class PropStoreTests
    {
        /// <summary>
        /// A static constructor, so the config registration runs once, before this class first uses
        /// App.
        /// </summary>
        static PropStoreTests() => AppCoreTests.RegisterGameConfig();

        /// <summary>
        /// Used to reach PropPanel's private UpdateRewards method and its private list-model
        /// fields.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// One day in milliseconds, 86,400,000; seed and item durations below are given in
        /// milliseconds.
        /// </summary>
        const long Day = 24 * 3600 * 1000L;

        /// <summary>
        /// transferring is a plain flag on the property; the package test shows such props are
        /// listed one by one rather than merged.
        /// </summary>
        static Property Owned(string id, string seed, long validTo, bool transferring = false) => new Property
            { propId = id, propSeed = new PropertySeed { seedId = seed }, validTo = validTo, transferring = transferring };

        [Fact]
        public void ThePackageListsOnePropPerSeedShowingTheOneThatExpiresFirst()
        {
            var props = new[] { Owned("a1", "cup", 30), Owned("a2", "cup", 10), Owned("a3", "cup", 20), Owned("b1", "box", 5),
                Owned("t1", "cup", 1, true), Owned("t2", "cup", 2, true) };
            // As FastPropPackageCtrler lists App.database.UseableProps, marking the new and the failed ones.
            var items = props.GroupToPropItems(ExtPropViewItem.PropItemGroupKey, new[] { "a3" }, new[] { "b1" }).ToArray();
            // Worked: the three cup props a1, a2 and a3 (expiring at 30, 10 and 20) merge into one
            // item shown as a2, the earliest, with count 3; b1 stands alone; t1 and t2 are
            // transferring, so each is listed singly with count 1.
            Assert.Equal(new[] { "a2", "b1", "t1", "t2" }, items.Select(i => i.prop.propId));
            Assert.Equal(new[] { 3, 1, 1, 1 }, items.Select(i => i.count));
            // The cup item is marked new because a3 is in the new list, even though a2 is the prop
            // shown; b1 is the failed one.
            Assert.Equal(new[] { true, false, false, false }, items.Select(i => i.isBrandNewProp));
            Assert.Equal(new[] { false, true, false, false }, items.Select(i => i.isUseFailedProp));
        }

        static PropertyReward Gem(long amount, int sortIndex = 0) =>
            new PropertyReward { type = PropertyRewardType.gem, gemAmount = amount, sortIndex = sortIndex };

        [Fact]
        public void APropPanelListsTheFixedRewardsAndOffersTheSelectableOptionsApart()
        {
            // A select reward carries options, each with its own reward list, for the player to
            // choose from.
            var pick = new PropertyReward { type = PropertyRewardType.select, sortIndex = 1, rewardSelectOptions = new[] {
                new RewardSelectOption { name = "A", rewards = new[] { Gem(1) } }, new RewardSelectOption { name = "B", rewards = new[] { Gem(2) } } } };
            var gem = Gem(5, 2);
            var task = new PropertyReward { type = PropertyRewardType.wuxing, wuxingAmount = 3, sortIndex = 3 };
            var model = new PropPanel.Model { prop = new Property { _rewards = new[] { pick, gem } }, taskRewards = new[] { task } };
            // Rewards merges the prop's own rewards with the task rewards, highest sortIndex
            // first: task 3, gem 2, pick 1.
            Assert.Equal(new[] { task, gem, pick }, model.Rewards);

            var go = new GameObject("panel");
            // Adding PropPanel to an inactive object does not run its Awake, so only the fields
            // set here take part.
            go.SetActive(false);
            var panel = go.AddComponent<PropPanel>();
            (panel.rewardSelectTip, panel.fixedRewardTip) = (new GameObject("select"), new GameObject("fixed"));
            // Both tips start hidden, so the assertions see UpdateRewards itself turn them on and
            // off.
            panel.rewardSelectTip.SetActive(false);
            panel.fixedRewardTip.SetActive(false);
            // The step of PropPanel.UpdateModel that fills the two reward lists.
            void Show(PropertyReward[] rewards) => typeof(PropPanel).GetMethod("UpdateRewards", Private)!.Invoke(panel, new object[] { rewards });
            IPropViewItem[] Listed(string list) => ((PropRewardListModel)typeof(PropPanel).GetField(list, Private)!.GetValue(panel)).datas;
            Show(model.Rewards);
            // The fixed list gets the task and the gem in order, the select list gets options A
            // and B, and both tips show.
            Assert.Equal(new[] { task, gem }, Listed("rewardListModel").Cast<RewardItem>().Select(r => r.reward));
            Assert.Equal(new[] { "A", "B" }, Listed("selectableRewardListModel").Cast<SelectableRewardItem>().Select(r => r.option.name));
            Assert.True(panel.rewardSelectTip.activeSelf && panel.fixedRewardTip.activeSelf);
            // With only the gem, the select list is emptied and both tips are hidden, including
            // the fixed-reward tip.
            Show(new[] { gem });
            Assert.Empty(Listed("selectableRewardListModel"));
            Assert.False(panel.rewardSelectTip.activeSelf || panel.fixedRewardTip.activeSelf);
            // DestroyImmediate removes the panel at once, because the scene is shared with the
            // other tests in the collection.
            UnityEngine.Object.DestroyImmediate(go);
        }

        [Fact]
        public void ARewardIsNamedByWhatItGives()
        {
            // Amount rewards are named by the number followed by the kind's word.
            Assert.Equal("5宝石", Gem(5).GetName());
            Assert.Equal("12悟性", new PropertyReward { type = PropertyRewardType.wuxing, wuxingAmount = 12 }.GetName());
            // Money amounts are in hundredths.
            Assert.Equal("10.5元话费卡", new PropertyReward { type = PropertyRewardType.telephoneCharge, phoneRedeemAmout = 1050 }.GetName());
            Assert.Equal("2.5元红包", new PropertyReward { type = PropertyRewardType.redPacket, redPacketAmount = 250 }.GetName());
            // A seed reward takes the seed's name, and an explicit name overrides the built one,
            // as the gem named Mine shows.
            Assert.Equal("Cup", new PropertyReward { type = PropertyRewardType.seed, seed = new PropertySeed { name = "Cup" } }.GetName());
            Assert.Equal("Mine", new PropertyReward { type = PropertyRewardType.gem, gemAmount = 5, name = "Mine" }.GetName());
            // Stored items: the gender, the honour experience, then each item by its own name or its type's, once.
            var store = new PropertyReward { type = PropertyRewardType.store, avatarGender = StoredAvatarGenderType.Female, honorExperience = 20,
                itemSeeds = new IUserItemSeed[] { new UserSimpleItemSeed { RawType = StoredItemType.halo }, new UserSimpleItemSeed { RawType = StoredItemType.halo },
                    new UserSimpleItemSeed { RawType = StoredItemType.honor, RawName = "Champion" } } };
            // Worked: the female gender text, then 20 honour experience, then the two halos named
            // once by their type, then the honour item by its RawName; GetStoredItemType returns
            // the first item's type, halo.
            Assert.Equal("女性角色,20荣誉经验,光环,Champion", store.GetName());
            Assert.Equal(StoredItemType.halo, store.GetStoredItemType());
            // A store reward with no gender, experience or items falls back to the unknown-item
            // text.
            Assert.Equal("未知物品", new PropertyReward { type = PropertyRewardType.store }.GetName());
            Assert.Equal("音频", PropertyRewardType.store.GetRewardName(StoredItemType.audioRight));
            // How long the item it gives lasts.
            PropertyReward Lasting(long ms, TimeType stop, string text = null) => new PropertyReward { type = PropertyRewardType.store,
                itemSeeds = new IUserItemSeed[] { new UserSimpleItemSeed { LimitDurationMs = ms, StopType = stop, ExpireDescription = text } } };
            // Three days of milliseconds give the day text, an ExpireDescription replaces that
            // text, and a negative duration gives an empty string.
            Assert.Equal("3天有效期", Lasting(3 * Day, TimeType.Duration).GetPropRewardValidPeriodDesc());
            Assert.Equal("until May", Lasting(3 * Day, TimeType.Duration, "until May").GetPropRewardValidPeriodDesc());
            Assert.Equal("", Lasting(-1, TimeType.Duration).GetPropRewardValidPeriodDesc());
        }

        [Fact]
        public void ThePropsEffectLevelPicksTheViewThatShowsIt()
        {
            // Builds a property at each level and maps it through the mode function under test,
            // keeping the order of the levels.
            IEnumerable<PropEffectMode> Modes(Func<Property, PropEffectMode> mode, params long[] levels) => levels.Select(l => mode(new Property { effectLevel = l }));
            // At the sampled levels, 0 and 3 are hidden, 4 to 12 climb from tips to windows, 14
            // and 15 arise from the halo, and 16 shows WindowLv2 again; the negative levels give
            // their own negative modes.
            Assert.Equal(new[] { NegativeAriseFromHaloStrong, NegativeAriseFromHaloNormal, NegativeWindowLv2, NegativePackage, NegativeWindow, NegativeTip,
                    Hide, Hide, Tip, TipLv1, Window, WindowLv1, WindowLv2, AriseFromHaloNormal, AriseFromHaloStrong, WindowLv2 },
                Modes(p => p.EffectMode(), -12, -11, -8, -5, -2, -1, 0, 3, 4, 7, 8, 11, 12, 14, 15, 16));
            // A task's reward shows in its own tip or window; the package shows every plain level alike.
            Assert.Equal(new[] { TaskRewardTip, TaskRewardWindow }, Modes(p => p.EffectMode(new TaskProgressEvent()), 5, 9));
            // The package keeps the negative mode for -1 and the strong halo mode for 15, but
            // shows 0, 9 and 16 all as Package.
            Assert.Equal(new[] { NegativeTip, Package, Package, AriseFromHaloStrong, Package }, Modes(p => p.PackageEffectMode(), -1, 0, 9, 15, 16));
            // Arising from a halo, every level takes one of the halo's four views.
            Assert.Equal(new[] { NegativeAriseFromHaloStrong, NegativeAriseFromHaloNormal, AriseFromHaloNormal, AriseFromHaloStrong },
                Modes(p => p.EffectMode("halo-1"), -12, -1, 14, 15));
        }

        [Fact]
        public void AStoreSeedShowsItsPriceInItsCurrencyAndWhenItCanBeUsed()
        {
            var go = new GameObject("price");
            var view = go.AddComponent<SeedPriceDetailView>();
            (view.priceTypeGO, view.customPriceTypeGO) = (new GameObject("type"), new GameObject("custom"));
            (view.priceTypeImg, view.priceAmountText) = (new GameObject("icon").AddComponent<Image>(), new GameObject("amount").AddComponent<Text>());
            // Four empty sprite slots, so setting the icon finds a slot for each price type.
            view.priceTypeIconConfigs = new Sprite[4];
            string Price(long price, SeedPriceType type, string text = null)
            {
                view.ShowPriceDetail(new PropertySeed { seedPrice = price, seedPriceType = type, priceDescription = text });
                return view.priceAmountText.text;
            }
            // Worked: a money price of 1990 shows as 19.9 with the currency suffix; 30 gems show
            // as the bare number with the icon visible; a zero price shows the free text and hides
            // the icon; a description replaces the amount.
            Assert.Equal("19.9元", Price(1990, SeedPriceType.Money));
            Assert.Equal("30", Price(30, SeedPriceType.Gem));
            Assert.True(view.priceTypeImg.gameObject.activeSelf);
            Assert.Equal("免费", Price(0, SeedPriceType.Wuxing));
            Assert.False(view.priceTypeImg.gameObject.activeSelf);
            Assert.Equal("Sale", Price(30, SeedPriceType.Gem, "Sale"));
            // A null seed hides the whole view's GameObject.
            view.ShowPriceDetail(null);
            Assert.False(go.activeSelf);
            // A free seed shown after the hidden one shows the view again.
            Assert.Equal("免费", Price(0, SeedPriceType.Wuxing));
            Assert.True(go.activeSelf);
            UnityEngine.Object.DestroyImmediate(go);

            // The panel's validity lines for a seed on sale, then for a prop once bought.
            var seed = new PropertySeed { seedValidStart = 2 * 3600 * 1000L, seedValidStop = 3 * Day };
            var panel = new PropPanel.Model { prop = seed };
            // Two hours after purchase give the from-text, and three days the use-within text.
            Assert.Equal("购买后2小时可用", panel.SeedValidFrom);
            Assert.Equal("请购买后3天内使用", panel.SeedValidTo);
            seed.seedValidStopDescription = "Until May";
            Assert.Equal("Until May", panel.SeedValidTo);
            // A stop of long.MaxValue gives no stop text at all.
            Assert.Null(new PropPanel.Model { prop = new PropertySeed { seedValidStop = long.MaxValue } }.SeedValidTo);
            var bought = new PropPanel.Model { prop = new Property { validFrom = 1000, validTo = 5000 } };
            // The argument is the time checked: at validFrom the from-line is null, and at validTo
            // the prop reads as expired.
            Assert.Null(bought.ValidFrom(1000));
            Assert.Equal("已过期", bought.ValidTo(5000));
        }

        [Fact]
        public void UsingAPropFirstAsksForTheNicknameItsRewardsNeedAndACancelStopsIt()
        {
            // The controller publishes its nickname requests as NickNameInputView models on this
            // PubSub, where the test collects them.
            var views = new PubSub();
            var asked = new List<NickNameInputView.Model>();
            views.Subscribe<NickNameInputView.Model>(m => asked.Add(m));
            var steps = new PropPreProcessCtrler { parent = new QueuedModelingViewController(views) };
            (PropPreProcessData, Exception) Run(PropPreProcessData data, string answer)
            {
                (PropPreProcessData, Exception) outcome = default;
                // The outcome is read after the answer, so the pipeline is expected to finish
                // within the callback; Assert.Single also fails if more or fewer than one request
                // was published.
                steps.PreProcess(data).Subscribe(d => outcome.Item1 = d, e => outcome.Item2 = e);
                if (answer != null) Assert.Single(asked).acceptNickNameCallback(answer);
                // Clearing the requests keeps each Run's Single check limited to its own request.
                asked.Clear();
                return outcome;
            }
            // As PropUseCtrler.UseProperty starts: a reward that needs no input goes straight on to the use.
            var plain = new PropPreProcessData { rewards = new[] { Gem(1) } };
            // Data whose rewards need no input passes through as the same instance.
            Assert.Same(plain, Run(plain, null).Item1);
            // A nickname, also inside a selectable option, is asked for; an empty answer cancels the use.
            var alias = new PropertyReward { type = PropertyRewardType.nickName };
            var nested = new PropPreProcessData { rewards = new[] { new PropertyReward { type = PropertyRewardType.select,
                rewardSelectOptions = new[] { new RewardSelectOption { rewards = new[] { alias } } } } } };
            // The nickname is asked for even inside a select option, and the answer comes back in
            // the data's nickName.
            Assert.Equal("Ann", Run(nested, "Ann").Item1.nickName);
            var cancelled = Run(new PropPreProcessData { rewards = new[] { alias } }, "");
            Assert.Null(cancelled.Item1);
            // An empty answer yields no data and a PropPreProcessException whose result is
            // noNickName.
            Assert.Equal(PropPreProcessErrorResult.noNickName, Assert.IsType<PropPreProcessException>(cancelled.Item2).errorResult);
        }

        /// <summary>The billing answer this test sets: every trade is made here, and the pay module answers State.</summary>
        class Billing : ITradeDelegate, ITransactionDelegate
        {
            /// <summary>
            /// Defaults to the timeout state; the test changes it before each later purchase.
            /// </summary>
            public TransactionState State = TransactionState.EnsureTradePaidTimeout;
            public readonly List<PayTrade> Trades = new();
            /// <summary>
            /// Every trade gets a fresh Guid id and is kept, so the test can count trades and match
            /// one to a later check.
            /// </summary>
            public Task<PayTrade> CreateTrade(PropertySeed seed, PayChannel channel, bool isNew = true)
            { Trades.Add(new PayTrade { tradeId = Guid.NewGuid().ToString(), seed = seed, payChannel = channel }); return Task.FromResult(Trades[^1]); }
            public Task<PrepayData> CreatePrePay(PayTrade trade, IEnumerable<Pair> customData) => Task.FromResult<PrepayData>(null);
            /// <summary>
            /// Answers immediately with the current State, ignoring the token.
            /// </summary>
            public Task<TransactionResult> StartNewTransaction(PayTrade trade, CancellationToken token) => Task.FromResult(new TransactionResult { State = State });
        }

        [Fact]
        public async Task BuyingWithMoneyGrantsNothingUnlessThePaymentIsPaid()
        {
            // The product's popups the purchase shows (its waiting indicator and its message box): one config for
            // every test, registered by AccountTests.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountTests).TypeHandle);
            // Every MessageBox in the scene, whichever test opened it; the finally block destroys
            // them.
            MessageBox[] Shown() => UnityEngine.Object.FindObjectsOfType<MessageBox>();
            string[] Messages() => Shown().Select(m => m.TextMessage.text).ToArray();

            var billing = new Billing();
            // The original container is restored in finally, since App.DIContainer is shared by
            // every test.
            var saved = App.DIContainer;
            var container = new UnityContainer().AutoRegisterTypes();
            container.RegisterInstance<ITradeDelegate>(billing);
            // The transaction delegate is registered only under the wechatApp channel's name, so
            // any other channel finds no pay module.
            container.RegisterInstance<ITransactionDelegate>(PayChannel.wechatApp.ToString(), billing);
            var di = typeof(App).GetProperty("DIContainer")!;
            di.SetValue(null, container);
            var checks = new List<BuyFailAndGiveUpCheckTopic>();
            // The using disposes the subscription when the test ends; each topic is added under a
            // lock on the list.
            using var watch = App.Topics.Subscribe<BuyFailAndGiveUpCheckTopic>(t => { lock (checks) checks.Add(t); });
            try
            {
                var queue = new QueuedModelingViewController(new PubSub());
                var granted = new List<Property>();
                // onBuySucc records each granted property, so the asserts can check whether
                // anything was granted.
                var buyer = new PropBuyCtrler { parent = queue, payCtrler = new PayCtrler(queue), onBuySucc = (s, p) => granted.Add(p) };
                var seed = new PropertySeed { seedId = "vip", name = "VIP", seedPrice = 600, seedPriceType = SeedPriceType.Money };

                // Unpaid: the payment check times out; the player is told, and nothing is bought.
                await buyer.BuyPropSeed(seed, PayChannel.wechatApp, false);
                // The first purchase made exactly one trade, for the vip seed, and the timeout
                // message was shown.
                Assert.Equal("vip", Assert.Single(billing.Trades).seed.seedId);
                Assert.Contains(Messages(), m => m.StartsWith("订单查询超时"));
                billing.State = TransactionState.UserCanceled;
                await buyer.BuyPropSeed(seed, PayChannel.wechatApp, false);
                Assert.Contains("您取消了支付", Messages());
                // A channel without a pay module makes no trade.
                await buyer.BuyPropSeed(seed, PayChannel.aliApp, false);
                Assert.Contains(Messages(), m => m.StartsWith("支付模块调用失败"));
                // The purchase on the channel without a pay module made no trade, so only the two
                // earlier purchases count.
                Assert.Equal(2, billing.Trades.Count);
                // So far no property was granted and no background check was published.
                Assert.Empty(granted.Concat<object>(checks));

                // Paid, but the player stopped waiting: the trade goes to the background check, still nothing granted here.
                billing.State = TransactionState.UserPaidAndCancelWait;
                await buyer.BuyPropSeed(seed, PayChannel.wechatApp, false);
                // Exactly one background check was published, carrying this seed and the trade
                // just created.
                var check = Assert.Single(checks);
                Assert.Same(seed, check.Seed);
                Assert.Same(billing.Trades.Last(), check.TransactionResult.Trade);
                Assert.Empty(granted);
            }
            finally
            {
                di.SetValue(null, saved);
                // Destroys every message box so the next test's scene search starts empty, then
                // clears the Waiting instance.
                foreach (var m in Shown()) UnityEngine.Object.DestroyImmediate(m.gameObject);
                Waiting.ClearInstance();
            }
        }

        /// <summary>
        /// Builds a user whose items never expire (ExpiredMs long.MinValue, duration -1), with ids
        /// of the form name-type-createdMs and the given level as the appearance level.
        /// </summary>
        static UserPropInfo Host(string name, params (StoredItemType type, long createdMs, long level)[] items) => new UserPropInfo
        {
            userName = name,
            items = items.Select(i => new UserItem { CreatedMs = i.createdMs, ExpiredMs = long.MinValue,
                Seed = new UserSimpleItemSeed { RawType = i.type, LimitDurationMs = -1, Id = $"{name}-{i.type}-{i.createdMs}", Appearance = new PropertyAppearance { Level = i.level } } }).ToArray()
        };

        [Fact]
        public void TheRoomIsHostedByTheOwnerOfTheBestHostEffectElseByAWeightedDrawOverRoomItems()
        {
            var db = App.database;
            var ann = Host("ann");
            var bob = Host("bob", (StoredItemType.tableTopMat, 1, 0), (StoredItemType.tableTopMat, 2, 0), (StoredItemType.roomTheme, 1, 0));
            var cal = Host("cal", (StoredItemType.hostEffect, 1, 1));
            var dan = Host("dan", (StoredItemType.hostEffect, 1, 3), (StoredItemType.hostEffect, 2, 2));
            // No users, or users without items, give no host.
            Assert.Null(HostRoomViewController.GetHostUser(new UserPropInfo[0], db, 1).Item1);
            Assert.Null(HostRoomViewController.GetHostUser(new[] { ann }, db, 1).Item1);
            // The one who owns room items; a host effect wins over them, the highest level first.
            Assert.Equal((bob, null), HostRoomViewController.GetHostUser(new[] { ann, bob }, db, 1));
            // Worked: dan's level-3 host effect beats his own level-2 one and cal's level-1 one,
            // so dan hosts, and the title is that item, dan-hostEffect-1.
            var (host, title) = HostRoomViewController.GetHostUser(new[] { ann, bob, cal, dan }, db, 1);
            Assert.Same(dan, host);
            Assert.Equal("dan-hostEffect-1", title.Id);
            // Otherwise a draw weighted by the items (one per kind, 1 each here), the same on every client of one game.
            var eve = Host("eve", (StoredItemType.roomTheme, 1, 0));
            // Worked: bob holds two kinds (mat and theme) and eve one, a weight of 3 in all; for
            // each of 40 seeds the host matches bob when new Random(seed).Next(3) is below 2 and
            // eve otherwise.
            Assert.All(Enumerable.Range(0, 40), seed => Assert.Same(new System.Random(seed).Next(3) < 2 ? bob : eve,
                HostRoomViewController.GetHostUser(new[] { ann, bob, eve }, db, seed).Item1));
        }
    }
}
