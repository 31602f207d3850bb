/*
 * Drives the friend-home feature by pushing view models for the friend door, the friend ring
 * scroll, the message lists, the chat entry and the friend selection list, in response to scene
 * loads, login, camera presets, hyperlinks, button clicks and reconnects. Init hooks the
 * scene-loader events, and SubscribeTopic wires the pub/sub topics. Friend data comes from
 * GetAllFriends, which fetches the login user's friends, attaches new-message counts and sorts
 * online friends first; that list feeds the door's ring scroll, the selection list and the
 * letter-sending chat flow. Picking a friend in the ring loads their room, background music and
 * messages, while Close, BackToHome and HideFriendScroll switch back to the own user. State shared
 * across calls is the last camera preset, which NeedShow reads, the cached friend-home messages
 * behind the unread mark, and OnCloseFriendView, the close callback of the selection list that is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.Cam;
using Components.common;
using Components.DataCenter;
using Components.Friends;
using Components.Prop;
using Components.ResourceDatabase;
using Components.ServerEvent;
using Components.ServerEvent.Scripts.Handler;
using Components.Topic;
using Components.Topic.HyperlinkTopics;
using Components.UI.PlayerList;
using Components.User;
using Components.UserStoreInfo;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.Bamboo.Utils;
using Home2;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.GlobalScene
{
    /// <summary>
    /// Keeps no friend list of its own; every list, door or chat request fetches friends again
    /// through GetAllFriends.
    /// </summary>
    public class FriendsViewCtrler : SubCtrler
    {
        
        
        //LetterCtrler
        public PropLetterCtrler LetterCtrler;

        /// <summary>
        /// Close callback of the selection list that is open. The private OpenFriendList overwrites
        /// it, the SelectHubView close button invokes it and then sets it to null, and a user
        /// change on login invokes it without clearing it.
        /// </summary>
        public Action OnCloseFriendView;

        /// <summary>
        /// Must run before the scene hooks take effect, and returns this for chaining. The
        /// subscription results are not kept, so nothing here unsubscribes them.
        /// </summary>
        public FriendsViewCtrler Init()
        {
            // After every finished scene load the door is shown again only when the new scene is
            // Home, and the friend scroll and message list are torn down in every case.
            App.SceneLoader.OnSceneLoadFinish.Subscribe((scene) =>
            {
                if (scene == SceneType.Home) {
                    PushToViewNoBlocking(new FriendDoorView.Model { show = true });
                }
                BackToHome();
            });
            // The chat entry placement is chosen from SceneLoader.Instance.NowSceneName as it
            // reads when this event fires.
            SceneLoader.Instance.OnSceneLoad.Subscribe((_) =>
            {
                RefreshEntryView();
            });

            return this;
        }

        /// <summary>
        /// An iterator that yields one disposable per topic, so these subscriptions are only made
        /// as the caller enumerates the result.
        /// </summary>
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe((GameHyperlinkTopic t) => {
                // The door is shown only for the NORNERIO_HUAWEI_FRIEND game type. Every hyperlink
                // still returns to home.
                PushToViewNoBlocking(new FriendDoorView.Model { show = t.gameType == ServerGameType.NORNERIO_HUAWEI_FRIEND });
                BackToHome();
            });
            yield return topics.Subscribe<LoginSuccessTopic>(Handle);
            yield return topics.Subscribe<CameraStatus>(Handle);
            // Only a board being shown has an effect here: the door stays visible only in Home and
            // the friend views are torn down. Hiding the board changes nothing.
            yield return topics.Subscribe<RankBoardListTopic>((t) =>
            {
                if (t.IsShow) {
                    PushToViewNoBlocking(new FriendDoorView.Model { show = SceneLoader.Instance.NowSceneName == SceneType.Home });
                    BackToHome();
                }
            });
            yield return topics.Subscribe<ButtonClickEvent>(Handle);
            yield return topics.Subscribe<ReconnectServerEvent>(Handle);
        }

        //登录进入点
        private void Handle(LoginSuccessTopic topic)
        {
            // Points the displayed user back at the logged-in user and reloads friend-home
            // messages before any entry view is rebuilt.
            App.dataUpdater.CurrentShowUserName = App.database.CurrentUsername;
            App.dataUpdater.LoadFriendHomeMessages();
            OnLoginEntrance(topic);
            // After a user change, the previous user's selection hub is hidden and its close
            // callback is run.
            if (topic.IsUserChanged)
            {
                PushToViewNoBlocking(new SelectHubView.Model { isShow = false });
                OnCloseFriendView?.Invoke();
            }

            // The door entity starts with its camera inactive. Entering it calls Show, which
            // pushes the same model with ActiveCamera set to true.
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.EntityEnterView.Model
            {
                EntityName = _entityName, IsShow = true, OnEnter = Show, OnExit = () => Close(true),
                ActiveCamera = false,
            });
            PushToViewNoBlocking(new FriendDoorView.Model
            {
                show = true
            });
            // The unread mark count is taken from the messages loaded above.
            UpdateNewFriendMessageMarkView();
        }

        /// <summary>
        /// Saves the preset so that NeedShow follows it. The return button mirrors NeedShow, and
        /// the friend ring scroll is hidden whenever the camera is in neither of the two
        /// friend-home presets.
        /// </summary>
        private void Handle(CameraStatus status)
        {
            _currentCameraPresetType = status.Preset.type;
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.FriendReturnView.Model { IsShow = NeedShow, OnClose = () => Close(true) });
            if (!NeedShow) {
                PushToViewNoBlocking(new RingScrollView.Model          {
                    IsShow = false,
                    Type = RingScrollView.Type.FriendList
                });
            }
        }
        private void Handle(ButtonClickEvent buttonClickEvent)
        {
            // Only InvitePlayer clicks that do not keep picture-in-picture reach this point, and
            // the room model asks for clearing only if the room is in picture-in-picture.
            if (buttonClickEvent.context.EffectType == ServerEventEffectType.InvitePlayer &&
                !buttonClickEvent.data.IsHoldPipWhenClick)
            {
                PushToViewNoBlocking(new FriendRoomView.Model { clearIfInPip = true });
            }
        }

        private void Handle(ReconnectServerEvent reconnectServerEvent) {
            PushToViewNoBlocking(new FriendRoomView.Model() { clear = true });
        }

        /// <summary>
        /// Runs when the door entity is entered: it turns the entity camera on, shows the return
        /// button and then hands the door view its friend-loading delegates.
        /// </summary>
        private void Show()
        {
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.EntityEnterView.Model
            {
                EntityName = _entityName, IsShow = true, OnEnter = Show, OnExit = () => Close(true),
                ActiveCamera = true,
            });
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.FriendReturnView.Model { IsShow = true, OnClose = () => Close(true) });
            ShowFriendDoorView();
        }

        /// <summary>
        /// Undoes Show. showEntrance decides whether the door entity stays visible after closing;
        /// every callback in this class passes true.
        /// </summary>
        public void Close(bool showEntrance)
        {
            // IsShowingSelf being false means another user's room is on screen, so the bars, ring
            // scroll and room are switched back to the own user first.
            if (!App.database.IsShowingSelf) {
                HideFriendScroll();
            }
            PushToViewNoBlocking(new FriendRoomView.Model { clear = true });
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.EntityEnterView.Model
            {
                EntityName = _entityName, IsShow = showEntrance, OnEnter = Show, OnExit = () => Close(true),
                ActiveCamera = false,
            });
            PushToViewNoBlocking(new Components.Audio.Gramophones.Scripts.FriendReturnView.Model { IsShow = false });
            PushToViewNoBlocking(new FriendDoorView.Model { EntryFriendHome = false });
            PushToViewNoBlocking(new FriendNewMessageListView.Model { show = false });
        }

        /// <summary>
        /// A lighter teardown than Close: the entity, door and return-button views are left as they
        /// are.
        /// </summary>
        private void BackToHome()
        {
            if (!App.database.IsShowingSelf) {
                HideFriendScroll();
            }
            PushToViewNoBlocking(new FriendNewMessageListView.Model { show = false });
        }

        /// <summary>
        /// On first login only, the UserActivity queue is detached and a sync of every friend's
        /// info and activity is forced. Every login then refreshes the chat entry view.
        /// </summary>
        private void OnLoginEntrance(LoginSuccessTopic topic)
        {
            if (topic.IsUserFirstLogin)
            {
                PubQueueManager.DetachPubQueue(App.viewModelPubsub, "UserActivity");
                ObservableHttp.ForceRun<UserActivity>(App.dataUpdater.SyncUsersInfoAndActivity(App.database.UserInfo.Friends));
            }
            RefreshEntryView();
        }

        /// <summary>
        /// The entry is refreshed, with its animation, only when at least one final reward yields
        /// chat-right seeds; otherwise it is left unchanged.
        /// </summary>
        public void ShowChatRightRewardView(PropUseEffect useEffect) {
            if (!useEffect.FinalRewards.Any(r => UserStoreInfo.ExtendStoredItemHub.GetChatRightSeeds(r).Any()))
                return;

            RefreshEntryView(true);
        }

        /// <summary>
        /// Only Home and RoomScene are handled, so in any other scene the entry view stays as it
        /// was. isAfterUse ends up as the entry's isPlayAnim flag.
        /// </summary>
        private void RefreshEntryView(bool isAfterUse = false)
        {

            switch (SceneLoader.Instance.NowSceneName)
            {
                case SceneType.Home:
                    ShowEntryViewHomeScene(isAfterUse);
                    break;
                case SceneType.RoomScene:
                    // Inside a room the door is hidden with PushToView, not PushToViewNoBlocking,
                    // before the chat entry is placed.
                    PushToView(new FriendDoorView.Model
                    {
                        show = false
                    });
                    ShowEntryViewInGame(isAfterUse, AppController.GameType);
                    break;
            }
        }

        /// <summary>
        /// In Home the entry always uses the Generic location, and it is hidden when no valid chat
        /// right exists.
        /// </summary>
        private void ShowEntryViewHomeScene(bool isAfterUse)
        {
            if (UserStoreInfo.ExtendStoredItemHub.GetValidChatRight(App.database.UserInfo, App.database) != null)
            {
                ShowChatEntryView(isAfterUse, location: FriendChatEntryView.Location.Generic);
            }
            else
            {
                HideChatEntryView();
            }
        }
        
        /// <summary>
        /// Examples: a valid chat right in a WELBENO game gives the WELBENO location, a valid right
        /// in any other game gives InGame, and no right hides the entry whatever the game.
        /// </summary>
        private void ShowEntryViewInGame(bool isAfterUse, GameType gameType)
        {
            if (UserStoreInfo.ExtendStoredItemHub.GetValidChatRight(App.database.UserInfo, App.database) == null)
            {
                HideChatEntryView();
            }
            else if (gameType == GameType.WELBENO)
            {
                ShowChatEntryView(isAfterUse, location: FriendChatEntryView.Location.WELBENO);
            } 
            else
            {
                ShowChatEntryView(isAfterUse, location: FriendChatEntryView.Location.InGame);
            }
        }

        private void HideChatEntryView()
        {
            PushToView(new FriendChatEntryView.Model { isShow = false });
        }

        /// <summary>
        /// The click checks the chat right again because it can lapse while the entry is on screen;
        /// without one it falls back to RefreshEntryView, which hides the entry. Closing and
        /// cancelling both push the entry again with the same isAfterUse and hide the
        /// single-selection list.
        /// </summary>
        public void ShowChatEntryView(bool isAfterUse, FriendChatEntryView.Location location = FriendChatEntryView.Location.Generic) {
            PushToView(new FriendChatEntryView.Model {
                isShow = true,
                locationType = location,
                onClick = () => {
                    if (UserStoreInfo.ExtendStoredItemHub.GetValidChatRight(App.database.UserInfo, App.database) == null) {
                        RefreshEntryView();
                        return;
                    }

                    OnSelectChatFriend(location, onClose : ()=>
                    {
                        ShowChatEntryView(isAfterUse, location);
                        HideFriendList(PlayerListLayoutType.SingleSelection);
                    });
                }, 
                onCancel = () => {
                    ShowChatEntryView(isAfterUse, location);
                    HideFriendList(PlayerListLayoutType.SingleSelection);
                },
                isPlayAnim = isAfterUse, 
                tipDuration = 3
            });
        }

        /// <summary>
        /// Reports the letter prop, then loads friends. The continuation runs on the caller's
        /// synchronization context so that the view pushes stay on that thread. Only the first
        /// selected user becomes the letter receiver, and an empty selection does nothing. Once
        /// SelectReceiver calls back, the list is hidden and the entry returns without animation.
        /// </summary>
        private void OnSelectChatFriend(FriendChatEntryView.Location location, Action onClose) {
            LetterPropReport.Create();
            GetAllFriends().ContinueWith(t =>
            {
                if (t.Result.Length == 0) {
                    NoFriendChatView(location);
                    return;
                }
                OpenFriendList((users) =>
                {
                    if (users.Any())
                    {
                        LetterCtrler.SelectReceiver(users.First(), () =>
                        {
                            HideFriendList(PlayerListLayoutType.SingleSelection);
                            ShowChatEntryView(false, location);
                        });
                    }
                }, onClose, PlayerListLayoutType.SingleSelection);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Hides the entry, shows the no-friends tip with the default multiple-selection layout,
        /// and brings the entry back without animation four seconds later.
        /// </summary>
        private void NoFriendChatView(FriendChatEntryView.Location location) {
            HideChatEntryView();
            ShowNoFriendsTips();
            Observable.Timer(TimeSpan.FromSeconds(4))
                .Subscribe((_) => {
                    ShowChatEntryView(false, location);
                });
        }

        /// <summary>
        /// Sets NewMessageCount to the number of cached friend-home messages for that username, or
        /// 0 when there are none; used inside Select in GetAllFriends.
        /// </summary>
        private UserData CalculateNewMessageCount(UserData data)
        {
            UserData userData = data;
            IEnumerable<ServerFriendHomeEventData> messages = FriendNewMessages(data.Username);
            userData.NewMessageCount = messages == null ? 0 : messages.Count();
            return data;
        }

        /// <summary>
        /// Being online adds 100 to the unread count. Example: online with 2 messages gives 102 and
        /// offline with 5 gives 5, but offline with 150 gives 150, which ranks above an online
        /// friend with 0.
        /// </summary>
        private long GetFriendOrder(UserData data)
        {
            return data.NewMessageCount + (CheckIsOnlineByActivity(data.LatestActivity) ? 100 : 0);
        }

        /// <summary>
        /// Publishes the door click, then gives the door view FriendDataDelegate for the sorted
        /// friends and openDelegate. openDelegate publishes the entry click, hides the bars, wraps
        /// each friend in a list item that focuses through FocusOnUser, shows the ring scroll at
        /// index 0 and reports the open. hideUIs hides the same two bars.
        /// </summary>
        private void ShowFriendDoorView()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickFriendDoor));
            
            PushToViewNoBlocking(new FriendDoorView.Model
            {
                EntryFriendHome = true,
                FriendDataDelegate = async () => { return await GetAllFriends(); },
                openDelegate = async (friends) =>
                {
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickFriendEntry));
                    SetViewVisible(false);
                    var items = friends.Select(s => new FriendsListItemView.Data
                        {
                            FocusOn = FocusOnUser,
                            UserInfoAdapter = s,
                        })
                        .ToArray();
                    await PushToViewNoBlocking(new RingScrollView.Model
                    {
                        AllData = items,
                        IsShow = true,
                        SelectedIndex = 0,
                        Type = RingScrollView.Type.FriendList
                    });
                    App.uniReport.Report(new[] {"3DHJD", "Friends", "Open", AppController.GameSign});
                },
                hideUIs = () =>
                {
                    PushToViewNoBlocking(new EntranceBarView.Model { IsShow = false });
                    PushToViewNoBlocking(new TopBar.Model { IsShow = false });
                },
            });
        }

        /// <summary>
        /// Runs when a friend is picked in the ring: it switches the room and title to that friend,
        /// shows their messages, and only after that push finishes uploads the VisitFriend action.
        /// </summary>
        private async void FocusOnUser(UserPropInfo user)
        {
            RefreshUserItemViews(user);
            FriendTitleView.ShowName(user.nickName, user.userName);
            await ShowFriendMessages(user);
            ClientSendEventComm.UploadAction(Keyword.Action.VisitFriend, user.userName);
        }

        /// <summary>
        /// Gets the seed ids from the friend's messages, waits until those seeds are synced, then
        /// builds one model per message and attaches the seed whose id matches. With no messages
        /// the list is hidden.
        /// </summary>
        public async Task ShowFriendMessages(UserPropInfo user)
        {
            IEnumerable<ServerFriendHomeEventData> messages = FriendNewMessages(user.userName);
            if (messages != null && messages.Any())
            {
                // Empty or null ids are left out of the sync request.
                IEnumerable<string> ids = messages.Select(msg => msg.SeedId).Where((id) => !string.IsNullOrEmpty(id));

                var ids2seeds = await App.dataUpdater.MakeSureSeedsSync(ids).ToTask();
                var models = new List<FriendNewMessageView.Model>();
                var eventDatas = messages.ToArray();
                for (int i = 0; i < eventDatas.Length; i++)
                {
                    ServerFriendHomeEventData data = eventDatas[i];
                    FriendNewMessageView.Model model = ServerEventHandlerComm.BuildViewModel<FriendNewMessageView.Model>(data);
                    // A message with a null SeedId gets no PropData.
                    if (eventDatas[i].SeedId != null)
                    {
                        model.PropData =
                            ids2seeds?.FirstOrDefault((seed) => seed?.seedId == eventDatas[i].SeedId);
                    }
                    
                    model.OriginalData = data;
                    models.Add(model);
                }

                await PushToViewNoBlocking(new FriendNewMessageListView.Model
                {
                    show = true,
                    index = 0,
                    messages = models.ToArray(),
                    OnClose = (FriendNewMessageView.Model d) =>
                    {
                        // Closing a message removes it from the store, refreshes the global unread
                        // mark and lowers the current ring item's NewMessageCount by one, so the
                        // item stays in step without fetching again.
                        App.dataUpdater.RemoveFriendHomeMessage(d.OriginalData);
                        UpdateNewFriendMessageMarkView();
                        PushToViewNoBlocking(new RingScrollView.Model
                        {
                            IsShow = NeedShow,
                            Type = RingScrollView.Type.FriendList,
                            OnUpdateCurrent = (object data) =>
                            {
                                if (data is FriendsListItemView.Data d) {
                                    d.UserInfoAdapter.NewMessageCount--;
                                }
                                return data;
                            }
                        });
                    }
                });
            }
            else
            {
                await PushToViewNoBlocking(new FriendNewMessageListView.Model
                {
                    show = false
                });
            }
        }

        /// <summary>
        /// Declared async void, so callers do not wait for it. It restores the bars, hides the ring
        /// scroll, reloads the login user's room and hides the multiple-selection list, in that
        /// order.
        /// </summary>
        private async void HideFriendScroll()
        {
            await SetViewVisible(true);
            await PushToViewNoBlocking(new RingScrollView.Model
            {
                IsShow = false,
                Type = RingScrollView.Type.FriendList
            });
            RefreshUserItemViews(App.database.UserInfo);
            HideFriendList();
        }

        /// <summary>
        /// Toggles the entrance bar and then the top bar, then awaits FriendTransferView.Show
        /// whether isShow is true or false.
        /// </summary>
        private async Task SetViewVisible(bool isShow)
        {
            await PushToViewNoBlocking(new EntranceBarView.Model { IsShow = isShow });
            await PushToViewNoBlocking(new TopBar.Model { IsShow = isShow });
            await FriendTransferView.Show();
        }

        /// <summary>
        /// Switches the displayed room to user: it sets the shown username, publishes a refresh
        /// topic and sends a room model whose clear flag is set when user is the login user. onLoad
        /// loops that user's valid audio-right items as background music, and onUnload publishes
        /// the login user's host room items again.
        /// </summary>
        private static void RefreshUserItemViews(UserPropInfo user)
        {
            App.dataUpdater.CurrentShowUserName = user.userName;
            App.Topics.Publish(new RefreshUserItemTopic());
            App.viewModelPubsub.Publish(new FriendRoomView.Model
            {
                clear = App.database.LoginUser.IsSameUser(user.userName),
                userPropInfo = user,
                onLoad = () =>
                {
                    var items = UserStoreInfo.ExtendStoredItemHub
                        .GetValidAudioRightUserItems(user, App.database)
                        .ToArray();
                    App.AudioManager.PlayLoop(new []{ AudioTag.Bgm}, Audio.AudioSourceType.BGM, items);
                },
                onUnload = () =>
                {
                    var items = App.database.UserData.UserInfo
                        .GetValidHostRoomItems(App.database)
                        .ToArray();
                    App.viewModelPubsub.Publish(new RoomStoredItems.HostRoomViewModel(items, true));
                }
            });
        }

        /// <summary>
        /// With no friends only the no-friends tip for the given layout is shown, and no list is
        /// opened.
        /// </summary>
        public void ShowFriendList(Action<IEnumerable<UserPropInfo>> onSelection = null, Action onClose = null, PlayerListLayoutType listLayoutType = PlayerListLayoutType.MultipleSelection)
        {
            GetAllFriends().ContinueWith(t =>
            {
                if (t.Result.Length == 0)
                {
                    ShowNoFriendsTips(listLayoutType);
                    return;
                }
                OpenFriendList(onSelection, onClose, listLayoutType);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The extra second line of the tip is added only when sharing to at least one platform is
        /// possible.
        /// </summary>
        public void ShowNoFriendsTips(PlayerListLayoutType type = PlayerListLayoutType.MultipleSelection) {
            var tips = GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform ?
                "暂无好友在游戏中喔~\n赠送道具给微信朋友加好友吧!"
                : "暂无好友在游戏中喔~";

            PushToViewNoBlocking(new UserStatusChangedView.Model {Message = tips, ListLayoutType = type});
        }

        /// <summary>
        /// Single-selection lists also use SelectHubView, so that view is hidden as well.
        /// </summary>
        public void HideFriendList(PlayerListLayoutType listLayoutType = PlayerListLayoutType.MultipleSelection)
        {
            PushToViewNoBlocking(SelectPlayerModelingView.Model.Hide(listLayoutType));
            if (listLayoutType == PlayerListLayoutType.SingleSelection) {
                PushToViewNoBlocking(new SelectHubView.Model { isShow = false });
            }
        }
        
        public void ClearSelection()
        {
            PushToViewNoBlocking(SelectPlayerModelingView.Model.ClearSelection());
        }

        /// <summary>
        /// Stores onClose in OnCloseFriendView before loading, and then passes the field's value at
        /// the moment friends arrive, not onClose itself. For single selection, the hub's close
        /// button runs that callback and then clears it.
        /// </summary>
        private void OpenFriendList(Action<IEnumerable<UserPropInfo>> onSelection = null, Action onClose = null, PlayerListLayoutType listLayoutType = PlayerListLayoutType.MultipleSelection)
        {
            OnCloseFriendView = onClose;
            GetAllFriends().ContinueWith(t => {
                OpenFriendList(t.Result, onSelection, OnCloseFriendView, listLayoutType);
                if (listLayoutType == PlayerListLayoutType.SingleSelection) {
                    PushToViewNoBlocking(new SelectHubView.Model {
                        isShow = true,
                        onClose = () => {
                            PushToViewNoBlocking(new SelectHubView.Model { isShow = false });
                            OnCloseFriendView?.Invoke();
                            OnCloseFriendView = null;
                        }
                    });
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    
        /// <summary>
        /// SelectionMethod is always Multiple here, so only listLayoutType tells single-selection
        /// lists apart.
        /// </summary>
        public void OpenFriendList(IList<IUserInfoAdapter> users, Action<IEnumerable<UserPropInfo>> onSelection = null, Action onClose = null, PlayerListLayoutType listLayoutType = PlayerListLayoutType.MultipleSelection)
        {
            PushToViewNoBlocking(new SelectPlayerModelingView.Model
            {
                OnSelection = onSelection,
                SelectionMethod = SelectionMethod.Multiple,
                UserInfos = users,
                Action = SelectPlayerModelingView.Model.ActionType.Show,
                AutoDisableScroll = true,
                OnClickClose = onClose,
                ListLayoutType = listLayoutType
            });
        }

        /// <summary>
        /// A null activity counts as offline, and only the in-room and in-lobby activity types
        /// count as online.
        /// </summary>
        private bool CheckIsOnlineByActivity(UserActivity activity)
        {
            return activity != null && (activity.Type == UserActivityType.OnlineInRoom
                                        || activity.Type == UserActivityType.OnlineInLobby);
        }

        /// <summary>
        /// Example: friend A offline with 3 messages, B online with 0 and C online with 1 give keys
        /// 3, 100 and 101, so the order is C, B, A.
        /// </summary>
        public async Task<UserData[]> GetAllFriends()
        {
            UserData[] friends = await App.dataUpdater.GetOrSyncUsersStoredInfo(App.database.UserInfo.Friends);
            return  friends.Select(CalculateNewMessageCount).OrderByDescending(GetFriendOrder).ToArray();
        }
        
        /// <summary>
        /// The door entity named in every EntityEnterView push.
        /// </summary>
        private Components.Audio.Gramophones.Scripts.EntityEnterView.EntityName _entityName = Components.Audio.Gramophones.Scripts.EntityEnterView.EntityName.FriendDoor;

#region FriendDoor

        private IEnumerable<ServerFriendHomeEventData> FriendNewMessages(string dataUsername)
        {
            return App.dataUpdater.GetFriendHomeMessages(dataUsername);
        }

        /// <summary>
        /// Stores an incoming message and returns the updated mark model for the caller to push,
        /// whereas UpdateNewFriendMessageMarkView pushes that model itself.
        /// </summary>
        public object ReceiveFriendHomeMessage(ServerFriendHomeEventData eventData)
        {
            App.dataUpdater.AddFriendHomeMessage(eventData);
            return UpdateEvenDataAndGetModel();
        }

        /// <summary>
        /// True only for the FriendHome and FriendHomeClose presets last reported by CameraStatus.
        /// </summary>
        public bool NeedShow
        {
            get => _currentCameraPresetType is CameraPresetType.FriendHome or CameraPresetType.FriendHomeClose;
        }

        private CameraPresetType _currentCameraPresetType;
        /// <summary>
        /// Every friend-home message, loaded again on each mark update; in this class it is used
        /// only for the count.
        /// </summary>
        private List<ServerFriendHomeEventData> _friendHomeEventData;

        private void UpdateNewFriendMessageMarkView()
        {
            PushToViewNoBlocking(UpdateEvenDataAndGetModel());
        }

        /// <summary>
        /// Reloads all friend-home messages into the cache and builds the unread mark from their
        /// count.
        /// </summary>
        private FriendNewMessageMarkView.Model UpdateEvenDataAndGetModel()
        {
            _friendHomeEventData = App.dataUpdater.GetFriendHomeMessages();
            return new FriendNewMessageMarkView.Model
            {
                number = _friendHomeEventData.SafeLength()
            };
        }

        #endregion

        
    }
}
