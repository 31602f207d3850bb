/*
 * Keeps the current user's own views in step with the database: on login and on updates to that
 * user's profile it builds a PlayerModel and pushes it, plus models that depend on game status and
 * scene, to the views. It also wires the recharge and coin-exchange buttons, which open the prop
 * store behind a loading indicator or call the exchange service and animate the gain.
 * SaveUserInfoBeforeUpdate and MakeAddUserReward work as a pair: the first rolls balances back by
 * the rewards, the second adds one reward at a time and refreshes with the running totals as
 * forced values.
 */
using ActionTopic = Components.Topic.ActionTopic;
namespace Components.User
{
    using System.Collections.Generic;
    using Components.DataCenter;
    using Components.GlobalScene;
    using Components.Parsers.Json;
    using Components.RealNameVerify;
    using Components.Topic;
    using Components.UserStoreInfo;
    using UniRx;
    using UnityEngine.UI;

    using System;

    using Common.GameModel;
    using Common;

    using Home2;
    using GameBase;
    using GamePropsStore.Scripts;
    using GamePropsStore.Scripts.View;
    using Nornerio.CoreData.Prop;
    using Nornerio.CoreData.StoredItem.Hub;

    public class UserCtrler : SubCtrler
    {
        /// <summary>
        /// Looked up on each access; if the scene controller is not a GlobalSceneController this is
        /// null and the store calls below throw.
        /// </summary>
        private GlobalSceneController globalScene =>
            App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        protected override IEnumerable<IDisposable> SubscribeTopic(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            yield return topics.Subscribe<Topic.LoginSuccessTopic>(OnLoginEntrance);

            yield return topics.Subscribe<Components.DataCenter.UserPropInfoUpdatedTopic>(
                topic =>
                {
                    // Updates to any other user's profile are ignored.
                    if (topic.NewUserInfo.userName == App.database.CurrentUsername)
                    {
                        RefreshUserInfo();
                    }
                }
            );
        }

        private void OnLoginEntrance(Topic.LoginSuccessTopic topic)
        {
            RefreshViews();
        }

        private void RefreshViews()
        {
            // Nothing is pushed until a username exists; the profile views are pushed before the
            // button bindings.
            if (App.database.CurrentUsername != null)
            {
                RefreshUserInfo();
                InitRechargeView();
                InitExchangeCoinsView();
            }
        }

        public void RefreshUserInfo(long? forceWuxing = null, long? forceGem = null)
        {
            // When IsShowingSelf is false every caller, the reward path included, does nothing
            // here.
            if (!App.database.IsShowingSelf)
            {
                return;
            }

            // The force values are the running totals from MakeAddUserReward, or null from the
            // other callers; showPlayerName holds only in a friend game with user data while idle.
            var playerModel = new PlayerModel(App.database.UserData)
            {
                status = PlayerModel.Status.Joined,
                forceGem = forceGem,
                forceWuxing = forceWuxing,
                gameType = AppController.GameType,
                nameMode = UI.PlayerInfo.UserAndAliasNameView.Mode.SwitchAliasFirst,
                showPlayerName = RoomDataAdapter.IsFriendGame && App.database.UserData != null &&
                                 App.database.CurrentGameStatus == GameStatus.Idle
            };

            PushToView(playerModel);

            // Only the Idle status adds views: the host room view, and MyInfoView when in a game
            // scene that is not a replay.
            switch (App.database.CurrentGameStatus)
            {
                case GameStatus.Idle:
                    RoomStoredItems.HostRoomViewController.SetMyRoomView(obj => { PushToView(obj); });

                    if (App.database.NowUserScene.IsInGame && !App.appController.IsReplay)
                    {
                        PushToView(new UI.MyInfoView.Model()
                        {
                            playerModel = playerModel,
                        });
                    }

                    break;
            }

            // On the Home scene the avatar, the table highlight for the newest item of each type,
            // and MyInfoView are pushed as well.
            if (SceneLoader.Instance.NowSceneName == SceneType.Home)
            {
                PushToView(new HomePlayerAvatarView.Model()
                {
                    UserInfo = App.database.UserInfo,
                });

                GamePropsStore.Scripts.View.HighlightEffectView.RefreshTableHighlight(ExtendUserItem.FindNewestItemForEachType(App.database.UserInfo.GetSafeItems()));

                PushToView(new UI.MyInfoView.Model()
                {
                    playerModel = playerModel,
                });
            }
        }

        public void InitExchangeCoinsView()
        {
            PushToView(new Store.CoinToMoneyModel()
            {
                onClick = () =>
                {
                    // The balance is read before the request so the gain can be taken from the
                    // response balance.
                    var oldMoney = App.database.Wuxing;
                    Waiting.CreateInstance("转换中");
                    App.dataUpdater.ExchangeCoins(-1, resp =>
                    {
                        if (!resp.IsSuccess)
                        {
                            MessageBox.BadServerRespTips(resp.errorMsg);
                        }
                        else
                        {
                            Waiting.ClearInstance();
                            // For example, 100 before and 150 after gives 50; a zero gain pushes
                            // no animation but still refreshes and reports.
                            var wuxing = resp.balance.money - oldMoney;
                            if (wuxing != 0)
                            {
                                var m = new MoneyChangeAnimModel();
                                // The one change carries the gain, added to the shown money.
                                m.changes = new[] { new MoneyChangeModel.Change(0, wuxing) };
                                PushToView(m);
                            }

                            RefreshUserInfo();
                            global::GA.Report(GameAnalyticsSDK.GAResourceFlowType.Source, "gold", "AllCoinToMoney", wuxing,
                                global::GA.Resource.ResourceCurrency.wx);
                        }
                    });
                    // Sent on click, before the response arrives.
                    global::GA.Report(global::GADesigns.voucher_Change, "all");
                }
            });
        }

        /// <summary>
        /// Adds one reward to the running totals, passed by ref so a loop over rewards accumulates,
        /// then refreshes with them as forced values; a type other than wuxing or gem returns
        /// without refreshing.
        /// </summary>
        public void MakeAddUserReward(PropertyReward reward, ref long wuxing, ref long gem)
        {
            switch (reward.type)
            {
                case PropertyRewardType.wuxing:
                    wuxing += reward.wuxingAmount;
                    break;
                case PropertyRewardType.gem:
                    gem += reward.gemAmount;
                    break;
                default:
                    return;
            }

            RefreshUserInfo(wuxing, gem);
        }

        /// <summary>
        /// Subtracts every reward's wuxing and gem amounts, whatever its type, from the current
        /// balances. For example, wuxing 500 with rewards of 100 and 50 wuxing gives 350; an empty
        /// list gives the current balances, and a null list throws.
        /// </summary>
        public (long wuxing, long gem) SaveUserInfoBeforeUpdate(List<PropertyReward> rewards)
        {
            long wuxing = App.database.Wuxing, gem = App.database.Gem;
            foreach (var reward in rewards)
            {
                var wuxingChanged = reward.wuxingAmount;
                wuxing -= wuxingChanged;
            }

            foreach (var reward in rewards)
            {
                var gemChanged = reward.gemAmount;
                gem -= gemChanged;
            }

            return (wuxing, gem);
        }

        public static IDisposable UpdateAsAliasAndUsername(string username, Action<string> action)
        {
            // The callback fires only for a non-empty nickname, with text of the form
            // nickname-username; disposing the returned subscription stops further callbacks.
            return App.dataUpdater.GetOrSyncUserInfo(username)
                .Subscribe(info =>
                {
                    if (!string.IsNullOrEmpty(info.nickName))
                    {
                        action(info.nickName + "-" + username);
                    }
                });
        }


        public static void SetPlayerView(string userName, Action<object> pushToView)
        {
            // A null or empty name does nothing; fetch errors show a silent network message and
            // are logged.
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }

            App.dataUpdater.GetOrSyncUserInfo(userName)
                .Subscribe(
                    user =>
                    {
                        pushToView(new HomePlayerAvatarView.Model()
                        {
                            UserInfo = user
                        });
                    },
                    err =>
                    {
                        MessageBox.SilentBadNetwork(err);
                        DebugWrapper.LogExceptionWithExtraMessage(err, "获取用户信息失败");
                    });
        }

        public void InitRechargeView()
        {
            // The wuxing button publishes a click topic, opens the store and hides the usermoney
            // feature tip; the gem button below does the same without the tip.
            PushToView(new RechargeWuxingModel()
            {
                onClick = () =>
                {
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickWuxingPropStore));
                    ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryToAddWuxing,
                        PropertyRewardType.wuxing);
                    PushToView(new HighlightEffect.Scripts.FeatureTip.Model
                    {
                        ID = "usermoney",
                        IsShow = false,
                    });
                },
            });

            PushToView(new RechargeGemModel()
            {
                onClick = () =>
                {
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickGemPropStore));
                    ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryToAddGem,
                        PropertyRewardType.gem);
                },
            });
        }

        /// <summary>
        /// Same buttons as InitRechargeView, but no click topic is published and the in-game
        /// loading view types are used.
        /// </summary>
        public void InitRechargeViewInGame()
        {
            PushToView(new RechargeWuxingModel()
            {
                onClick = () =>
                {
                    ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInGameWuxing,
                        PropertyRewardType.wuxing);
                    PushToView(new HighlightEffect.Scripts.FeatureTip.Model
                    {
                        ID = "usermoney",
                        IsShow = false,
                    });
                },
            });

            PushToView(new RechargeGemModel()
            {
                onClick = () =>
                {
                    ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryInGameGem,
                        PropertyRewardType.gem);
                },
            });
        }

        /// <summary>
        /// Reports the loading type's enum name, pushes a loading model with its second flag set,
        /// then opens the store; each emitted value pushes the model with both flags clear, and an
        /// error pushes it with the third flag set and is logged.
        /// </summary>
        public void ClickOpenStoreAndLoadingView(LoadingViewType loadingViewType,
            PropertyRewardType propertyRewardType,
            Nornerio.CoreData.StoredItem.StoredItemType storedItemType = Nornerio.CoreData.StoredItem.StoredItemType.Null)
        {
            Prop.GAImportProp.PropStore.RequireShow(Enum.GetName(typeof(LoadingViewType), loadingViewType));
            PushToViewNoBlocking(new LoadingViewModel(loadingViewType, true, false));
            globalScene.PropStoreCtrler.Show(propertyRewardType, null, null, storedItemType)
                .Subscribe(
                    _ => { PushToViewNoBlocking(new LoadingViewModel(loadingViewType, false, false)); },
                    exp =>
                    {
                        PushToViewNoBlocking(new LoadingViewModel(loadingViewType, false, true));
                        DebugWrapper.LogExceptionWithExtraMessage(exp, "刷新道具店数据失败");
                    }
                );
        }

        /// <summary>
        /// Same sequence as the overload above, with the store opened from a prepared option.
        /// </summary>
        public void ClickOpenStoreAndLoadingView(LoadingViewType loadingViewType,
            PropStoreCtrler.Option option)
        {
            Prop.GAImportProp.PropStore.RequireShow(Enum.GetName(typeof(LoadingViewType), loadingViewType));
            PushToViewNoBlocking(new LoadingViewModel(loadingViewType, true, false));
            globalScene.PropStoreCtrler.Show(option)
                .Subscribe(
                    _ => { PushToViewNoBlocking(new LoadingViewModel(loadingViewType, false, false)); },
                    exp =>
                    {
                        PushToViewNoBlocking(new LoadingViewModel(loadingViewType, false, true));
                        DebugWrapper.LogExceptionWithExtraMessage(exp, "刷新道具店数据失败");
                    }
                );
        }
    }
}
