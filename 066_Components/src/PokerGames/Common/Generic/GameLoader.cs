/*
 * Sends the player into local or server games and guides them toward the wuxing a server requires.
 * The entry methods first drop any active guide subscription. The guide flow keeps a single
 * subscription in _guideDisposable and swaps it as it moves from buying a seed to using the bought
 * prop. It clears the subscription once the expected prop is used. Subscribe wires the two-factor
 * and login topics, so a verified user is reopened into their running game.
 */
using System;
using System.Linq;
using Common;
using Components;
using Components.Card;
using Components.DataCenter;
using Components.Extend;
using Components.GameEntrance;
using Components.GlobalScene;
using Components.Prop;
using Components.Prop.View;
using GameBase;
using GameBase.Http;
using Home;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using PokerGames.Common;
using UniRx;
using UnityEngine;
using static Common.ExtendServerGameType;
using static Common.AppController;
using Types = Nornerio.CoreData.Hyperlink.Extends.Types;
using static Components.Topic.TwoFactorAuthTopic;
using static Components.Topic.LoginSuccessTopic;
using Components.Topic;
using Components.User;
using Nornerio.ClojureTool;
using static Components.GameEntrance.DataConverter;

namespace PokerGames.Common.Generic
{
    public class GameLoader
    {
        /// <summary>
        /// Holds at most one live guide subscription. Each new guide step disposes the previous one
        /// before storing its own.
        /// </summary>
        private IDisposable _guideDisposable;

        public void DisposeGuide()
        {
            _guideDisposable?.Dispose();
            _guideDisposable = null;
        }

        public void EnterLocalGame(ServerGameType gameType)
        {
            DisposeGuide();
            // Any room scene controller is destroyed before either a local scene or the server
            // scene is loaded.
            App.controllerHub.DestroySceneController(SceneType.RoomScene);

            var local = SceneType.Null;
            // Only XiaoXiaoLe maps to a local scene. EmotionReport loads the server scene and
            // returns early. Any other type leaves local as SceneType.Null, which is still passed
            // to the loader.
            switch (gameType)
            {
                case ServerGameType.XiaoXiaoLe:
                    local = SceneType.XiaoXiaoLe;
                    break;
                case ServerGameType.EmotionReport:
                    AppController.Instance.LoadServerScene();
                    return;
            }

            SceneLoader.Instance.Load(local, true);
        }

        public void EnterServerGame(object server, bool isReplay = false)
        {
            DisposeGuide();
            // The server's game type field is converted step by step into a game sign. The server
            // object itself is converted to a TGameServerBase, and the player joins as a normal
            // room.
            var gameSign = server.GetFieldGameType().ToServerGameType().ToGameSign();
            AppController.Instance.JoinGameServer(gameSign, TGameServerBase.Convert(server), RoomType.NORMAL, isReplay);
        }

        public static bool IsServerGame(ServerGameType gameType) =>
            !(gameType == ServerGameType.XiaoXiaoLe ||
              gameType == ServerGameType.EmotionReport);

        public static bool IsSupportServerGame(ServerGameType type)
        {
            // BSP counts as a server game but is reported as unsupported. EmotionReport is
            // rejected both here and by IsServerGame.
            switch (type)
            {
                case ServerGameType.BSP:
                case ServerGameType.EmotionReport:
                    return false;
            }

            return IsServerGame(type);
        }

        public IDisposable Subscribe(PubSub topics)
        {
            // Disposing the returned composite ends both subscriptions. A successful two-factor
            // check reopens the user's running game. A login success hides the encourage view and
            // clears the kick-out guiding flag.
            return new CompositeDisposable
                {
                    topics.Subscribe<TwoFactorAuthTopic>(topic =>
                    {
                        if (topic.IsSuccess)
                        {
                            OpenRunningGame(topic.UserName);
                        }
                    }),

                    topics.Subscribe<LoginSuccessTopic>(topic => { HideEncourageView(); })
                }
                ;
        }

        public void OpenRunningGame(string user)
        {
            // Activity is synced for this one user, and only an Online activity leads to any
            // action. A player who is already in a game is left where they are.
            App.dataUpdater.SyncUsersInfoAndActivity(new[] {user})
               .Subscribe(lastestActivity =>
                {
                    if (lastestActivity.Type == UserActivityType.Online)
                    {
                        if (GameEntranceCtrler.IsInGame)
                            return;

                        var hyperlink = lastestActivity.Location;
                        if (((object) hyperlink) is Types.GameHyperlink online)
                        {
                            var gameType = online.gameType.ToKeyword();
                            var serverName = online.serverName;

                            var gameServers = GameEntranceCtrler.GameServers;

                            // The `is var` pattern always matches, even for null, so this test
                            // depends only on CanFieldGlobalQueue. When it holds, no hyperlink is
                            // opened.
                            if (gameServers.Get(gameType).Get(serverName) is var server && server.CanFieldGlobalQueue())
                            {
                                // uniUI会进入飞牌模式
                                return;
                            }

                            App.GameHyperlinkOpener.OpenAsync(online);
                        }
                        else
                        {
                            // Any location that is not a game hyperlink goes to the generic
                            // opener.
                            App.openerHub.OpenAsync(hyperlink);
                        }
                    }
                });
        }

        /// <summary>
        /// Looked up again on every access. It is null when the global scene controller is missing
        /// or of another type.
        /// </summary>
        private GlobalSceneController globalScene => App.controllerHub.GetSceneController(SceneType.GlobalDefault)
            as GlobalSceneController;

        public enum GuideType
        {
            CannotGuide,
            Prop,
            Seed,
            Store
        }

        /// <summary>
        /// Guides a player who lacks the server's minimum wuxing through fallbacks tried in order:
        /// use a suggested prop, buy and use a suggested seed, or open the wuxing store. finish
        /// receives the GuideType of the path that completed.
        /// </summary>
        public void ShowRechargeGuide(object server, Action<GuideType> finish = null, string tips = null)
        {
            var user = App.database;

            var haveWuxing = user.Wuxing;
            var minWuxing = server.GetFieldMinWuxing();
            // 悟性不足的数量
            var atLeastNeed = minWuxing - haveWuxing;
            // 最佳增益
            var bestNeed = minWuxing * 2 - haveWuxing;

            // With minWuxing 100 and 30 owned, atLeastNeed is 70. bestNeed is 170, which is twice
            // the minimum less what is owned. Only atLeastNeed is passed to GuideProp.
            var guider = new GuideCtrler(user);
            var result = guider.GuideProp(PropertyRewardType.wuxing, atLeastNeed);
            // Props are ranked by the total wuxing across their rewards, highest first.
            var orderedProps = result.SuggestProps
               .Select(p => (p, p.GetRewards().Sum(r => r.wuxingAmount)))
               .OrderByDescending(o => o.Item2);
            var finalWuxing = minWuxing.ToFriendlyString();

            // 1. 如果有悟性道具，告诉玩家使用悟性道具获得悟性
            if (orderedProps.FirstOrDefault().Item1 is Property prop)
            {
                App.openerHub.OpenAsync(new Types.PropHyperlink
                    {propId = prop.propId, text = tips ?? ($"悟性不足{finalWuxing}，请使用")});

                _guideDisposable?.Dispose();
                // Only using this exact prop ends the guide. Using any other prop is ignored, and
                // the subscription stays live.
                _guideDisposable = App.Topics.Subscribe<UsePropertyEvent>(e =>
                {
                    if (e.UseEffect.PropUsed.propId == prop.propId)
                    {
                        GAImportHome.ReactEntrancePropGuide(server, "prop");
                        DisposeGuide();
                        finish?.Invoke(GuideType.Prop);
                    }
                });
                GAImportHome.ShowEntrancePropGuide(server, "prop");
                return;
            }


            // 2. 没有悟性道具，告诉玩家可以将道具种子变成悟性道具
            var rechargeTips = tips ?? ($"悟性不足{finalWuxing}，请充值");


            var orderedSeeds = result.SuggestSeeds
               .Select(s => (s, s.seedPrice, s.GetRewards().Sum(r => r.wuxingAmount)))
               .OrderByDescending(s => s.Item3)
               .ToArray();
            // Seeds are sorted by wuxing, highest first, so LastOrDefault picks the weakest seed
            // that still reaches bestNeed. Failing that, it takes the strongest seed that reaches
            // atLeastNeed. With needs of 170 and 70, seeds giving 300, 200 and 80 choose 200, and
            // seeds giving 120 and 80 choose 120.
            var seedResult =
                orderedSeeds.LastOrDefault(s => s.Item3 >= bestNeed).Item1 ??
                orderedSeeds.FirstOrDefault(s => s.Item3 >= atLeastNeed).Item1;

            // 3. 种子购买引导
            if (seedResult is PropertySeed buySeed)
            {
                App.openerHub.OpenAsync(new Types.SeedHyperlink {seedId = buySeed.seedId, text = rechargeTips});

                _guideDisposable?.Dispose();
                // The first subscription waits for a bought prop from this seed. It then replaces
                // itself with one that waits for that prop, or any prop from the same seed, to be
                // used.
                _guideDisposable = App.Topics.Subscribe<NewPropEvent>(e =>
                {
                    if (e.PropSource != PropSource.Buy ||
                        e.Prop?.propSeed?.seedId != buySeed.seedId)
                        return;
                    GAImportHome.ReactEntrancePropGuide(server, "seed");

                    var propId = e.Prop.propId;
                    _guideDisposable?.Dispose();
                    _guideDisposable = App.Topics.Subscribe<UsePropertyEvent>(eUsed =>
                    {
                        if (eUsed.UseEffect.PropUsed.propId == propId ||
                            eUsed.UseEffect.PropUsed.propSeed?.seedId == buySeed.seedId)
                        {
                            DisposeGuide();
                            finish?.Invoke(GuideType.Seed);
                        }
                    });

                    // 没有勾选自动使用
                    if (!e.Prop.autoUse)
                    {
                        // A bought prop without auto-use is used here for the player, but only if
                        // it is valid to use. Auto-use props skip this step.
                        if (!PropUseCtrler.IsValidToUse(e.Prop))
                            return;

                        globalScene.propUseCtrler.UseProperty(e.Prop, null)
                           .Subscribe(p => GAImportHome.ReactEntrancePropGuide(server, "seed-prop"),
                                DebugWrapper.LogException);
                    }
                });
                GAImportHome.ShowEntrancePropGuide(server, "seed");
                return;
            }


            // 4. 悟性商店引导
            globalScene.PropStoreCtrler.Show(new PropStoreCtrler.Option
                {
                    Filter = s => s.AnyReward(r => r.type == PropertyRewardType.wuxing),
                    CustomTitle = rechargeTips,
                    OnClose = () => finish?.Invoke(GuideType.Store)
                })
               .ForceRun();
            // The store branch runs only when no prop or seed was suggested. It opens the store
            // filtered to items with a wuxing reward, calls finish with Store when the store
            // closes, and logs an error.
            GAImportHome.ShowEntrancePropGuide(server, "store");
            DebugWrapper.LogError($"No suggest seeds at {haveWuxing} in {server}");
        }

        private void HideEncourageView()
        {
            App.viewModelPubsub.Publish(new EncourageView.Model() {isShow = false});
            App.Topics.Publish(new KickOutTopic() {isGuiding = false});
        }
    }
}
