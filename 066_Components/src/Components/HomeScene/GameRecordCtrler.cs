/*
 * Drives the home-scene game record manager: it pushes view models whose callbacks perform replay,
 * collect, share, like, delete, search-by-code, data fetches and operation-config merging. Login
 * topics first push the entry widget, and a flag set when leaving a replay decides whether the
 * manager reopens after the next login succeeds. Opening the manager from a closed or hidden state
 * loads local records, then refreshes the view as each of three server syncs finishes. `_model`
 * tracks whether the view is open, so re-showing an open view skips the sync. Queue and app status
 * changes re-push only the `CanPlayRecord` flag.
 */
using System;
using Nornerio.Bamboo.PubSub;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components;
using Components.DataCenter;
using Components.GameRecord;
using Components.GlobalScene;
using Components.ServerEvent;
using Components.Share;
using Components.Topic;
using Components.UI.PlayerList;
using Components.UniShare;
using DG.Tweening;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;
using UniRx;
using UnityEngine;
using static Home.GameRecordManageView;
using Home;
using Home2;
using Components.Parsers.Json;
using Components.ExceptionTrack;
using ViewComponents.Async;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.HomeScene
{
    public class GameRecordCtrler : SubCtrler
    {
        /// <summary>
        /// Must be assigned before any friend sharing or `HideFriendList` call, since both
        /// dereference it directly.
        /// </summary>
        public FriendsViewCtrler FriendsViewCtrler;
        
        /// <summary>
        /// 退出牌局回放时，判断是否重新展示管理界面
        /// </summary>
        private bool exitFromRecordScene;
        
        /// <summary>
        /// Auth failure and login failure both clear the pending reopen flag. A queue status change
        /// re-pushes the list so the replay-allowed flag follows queuing.
        /// </summary>
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<ExitFromRecordSceneTopic>(OnExitFromRecord);
            yield return topics.Subscribe<AuthFailureTopic>(OnLoginFailed);
            yield return topics.Subscribe<LoginFailureTopic>(OnLoginFailed);
            yield return topics.Subscribe<LoginSuccessTopic>(InitGameRecord);
            yield return topics.Subscribe<QueueStatusChangedTopic>(_ =>
            {
                UpdateRecordList();
            });
        }

        /// <summary>
        /// Pushes a partial model with `ShowType.UnChange`, so the view keeps its visibility and
        /// refreshes its data and the `CanPlayRecord` flag. It runs after each sync step and on
        /// status changes.
        /// </summary>
        private void UpdateRecordList()
        {
            PushToView(new Home.GameRecordManageView.Model()
            {
                ShowType = ShowType.UnChange,
                CanPlayRecord = CanPlayRecord,
            });
        }

        /// <summary>
        /// Returns this so it can be chained after construction. Every app status change re-pushes
        /// the list, because `CanPlayRecord` depends on that status.
        /// </summary>
        public GameRecordCtrler Init()
        {
            App.database.OnAppStatusChanged += _ =>
            {
                UpdateRecordList();
            };
            return this;
        }

        /// <summary>
        /// Runs on every login success. The entry widget's click reports a click action, then opens
        /// the manager on the `NotCollected` tab.
        /// </summary>
        private void InitGameRecord(LoginSuccessTopic topic)
        {
            //展示牌局入口
            PushToView(new GameRecordWidget.Model
            {
                callback = () =>
                {
                    App.Topics.Publish(
                        ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickGameRecordEntry)
                    );
                    ShowGameRecordManageView(GameRecordType.NotCollected);
                }
            });
           
            //退回登录界面，之后自动重新登录，判断当前登录者和之前牌局回放的账户切换，重新打开管理界面
            if (exitFromRecordScene)
            {
                // The view is reopened only when the same account logged back in. The flag is
                // cleared whether or not it reopened.
                if (!topic.IsUserChanged)
                {
                    // Reopening waits 0.1 seconds through a DOTween sequence. Passing null as the
                    // tab leaves the tab choice to the view.
                    DOTween.Sequence().AppendInterval(0.1f).AppendCallback(() =>
                    {
                        ShowGameRecordManageView(null);
                    }).Play();
                }
                exitFromRecordScene = false;
            }
        }

        private void OnExitFromRecord(ExitFromRecordSceneTopic topic)
        {
            // Stores the replay's reopen request; it is consumed by the next login success.
            exitFromRecordScene = topic.ReopenManageView;
        }

        private void OnLoginFailed()
        {
            exitFromRecordScene = false;
        }

        /// <summary>
        /// Null before the first show and after close; holds a Hide model after
        /// `HideGameRecordManageView`. Either state makes the next show start a sync.
        /// </summary>
        private Home.GameRecordManageView.Model _model;

        /// <summary>
        /// Replay is allowed only when not queuing for a match and not playing a game. The value is
        /// recomputed each time a model is built.
        /// </summary>
        private bool CanPlayRecord => !App.database.IsQueuing && App.database.CurrentGameStatus != GameStatus.PlayingGame;
        
        /// <summary>
        /// Builds a full model that wires every action callback into the view; `showTab` defaults
        /// to the `NotCollected` tab.
        /// </summary>
        public void ShowGameRecordManageView(GameRecordType? showTab = GameRecordType.NotCollected)
        {
            var model = new Home.GameRecordManageView.Model
            {
                replayCallback = PlayReplay,
                collectCallback = CollectGameRecord,
                shareCallback = ShareGameRecord,
                praiseCallback = PraisePlayerGame,
                deleteAllOfType = DeleteAllOfType,
                deleteCallback = DeleteGameRecord,
                searchCallback = PlayByRecordCode,
                getDataCallback = GetGameRecordData,
                ShowType = ShowType.Show,
                ShowTab = showTab,
                showCustomerService = App.database.gameConfig.App.AppDeliveryConfig.ShowCustomerService,
                CanPlayRecord = CanPlayRecord,
                OnClickClose = () =>
                {
                    // Clearing `_model` makes the next open sync again. The top bar's customer
                    // service button returns to the configured value.
                    _model = null;
                    PushToView(new TopBar.Model()
                    {
                        ShowCustomerService = App.database.gameConfig.App.AppDeliveryConfig.ShowCustomerService,
                    });
                },
                mergeOpsConfigCallback = MergeConfigs,
            };

            // `SyncAndRefresh` is not awaited, so the view is pushed at once and refreshed as
            // syncs finish. An already open view just gets the new model, without re-fetching.
            if (_model == null || _model.ShowType == ShowType.Hide)
            {
                SyncAndRefresh();
            }
            
            _model = model;

            PushToView(model);
            // 这里不使用 DialogShadowView.AddShadow，因为此界面对 OneGameView、ChatView 造成了遮挡
            PushToView(new TopBar.Model()
            {
                ShowCustomerService = false,
            });
        }

        /// <summary>
        /// Loads the three cached local lists so the view has data at once, then starts all three
        /// server syncs together. They are awaited in a fixed order (recent, collected, labels),
        /// with an `UnChange` refresh after each. A failed sync is logged and does not stop the
        /// later refreshes.
        /// </summary>
        private async Task SyncAndRefresh()
        {
            // 静默加载本地数据
            App.dataUpdater.LoadLocalRecord(RecordType.Recent);
            App.dataUpdater.LoadLocalRecord(RecordType.Collected);
            App.dataUpdater.LoadLocalRecord(RecordType.FromOther);
            // The username is read once, so all three syncs target the user current at start.
            var username = App.database.CurrentUsername;

            // 先开始请求，避免阻塞 UI
            var taskRecent = App.dataUpdater.SyncRecentRecords(username);
            var taskCollected = App.dataUpdater.SyncCollectedRecord(username);
            var taskOther = App.dataUpdater.SyncRecordLabelInFromUser();

            // 按照顺序await面板渲染
            try
            {
                await taskRecent;
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "sync recent records");
            }
            UpdateRecordList();

            try
            {
                await taskCollected;
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "sync collected records");
            }
            UpdateRecordList();

            try
            {
                await taskOther;
            }
            catch (Exception e)
            {
                DebugWrapper.LogExceptionWithExtraMessage(e, "sync record labels");
            }
            UpdateRecordList();
        }
        
        public void HideGameRecordManageView()
        {
            // Storing a Hide model, rather than null, still makes the next show trigger a sync.
            _model = new Home.GameRecordManageView.Model
            {
                ShowType = ShowType.Hide
            };
            PushToViewNoBlocking(_model);
            PushToViewNoBlocking(new TopBar.Model()
            {
                ShowCustomerService = App.database.gameConfig.App.AppDeliveryConfig.ShowCustomerService,
            });
        }

        /// <summary>
        /// Answers the view's data requests synchronously from the database. Unknown types get an
        /// empty list, and a null callback skips the work entirely.
        /// </summary>
        private void GetGameRecordData(GameRecordType type,
            Action<GameRecordType, List<GameRecordData>> callback)
        {
            if (callback == null) return;
            var dataList = type switch
            {
                GameRecordType.NotCollected => GetTempRecord(),
                GameRecordType.Collected => GetRecord(RecordType.Collected),
                GameRecordType.PlayerShare => GetRecord(RecordType.FromOther),
                _ => new List<GameRecordData>()
            };
            callback(type, dataList);
        }

        /*
         * 临时收藏：已经收藏过的不会被存储在临时收藏中
         * 把最近游戏里面的数据在临时收藏里面排除
         */
        private List<GameRecordData> GetTempRecord()
        {
            var userName = App.database.CurrentUsername;
            // Collected game ids with nulls dropped. A missing user or collected list yields an
            // empty set, so nothing is excluded.
            var collected = App.database.GameRecord[userName]?[RecordType.Collected]?
                .Select(data => data.NewGameId)
                .Where(id => id != null)
                .ToHashSet() ?? new HashSet<string>();
            
            // Keeps recent records that have a file path or a new-game id, minus those whose id is
            // collected. Example: recent ids A and B plus a file-only record with a null id, with
            // A collected, returns B and the file-only record, since a null id is never in the
            // set.
            return (App.database.GameRecord[userName]?[RecordType.Recent] ?? new List<GameRecordData>())
                .Where(data => data.FilePath != null || data.NewGameId != null)
                .Where(data => !collected.Contains(data.NewGameId))
                .ToList() ?? new List<GameRecordData>();
        }

        private List<GameRecordData> GetRecord(RecordType type)
        {
            var userName = App.database.CurrentUsername;
            // A missing user or list gives a fresh empty list, so callers never get null.
            return App.database.GameRecord[userName]?[type] ??
                   new List<GameRecordData>();
        }
        
        /// <summary>
        /// Broken new-game records are refused at once with a message through the callback.
        /// Otherwise a share selector is shown, and uploading happens only after a target is
        /// picked.
        /// </summary>
        public void ShareGameRecord(GameRecordData data, Action<string, GameRecordData> callback)
        {
            if (data.IsNewGameButBroken)
            {
                callback.Invoke("录像数据异常，无法播放和分享", data);
                return;
            }
            
            // Uploads through `ShareRecord`, reports success as a null error with the
            // server-returned record, then runs the follow-up with that record. Being async void,
            // every exception, including one thrown by the follow-up, is caught here and returned
            // as the message with the original data.
            async void UploadRecordThen(Action<GameRecordData> succ)
            {
                try
                {
                    var gameRecordInfo = await App.dataUpdater.ShareRecord(data);
                    callback.Invoke(null, gameRecordInfo);
                    succ(gameRecordInfo);
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                        ActionTopic.ClickId.ClickGameRecordShare, BuildRecordData(data))
                    );
                }
                catch (Exception e)
                {
                    DebugWrapper.LogException(new Exception("牌局录像上传失败！", e));
                    callback.Invoke(e.Message, data);
                }
            }
            
            // A social platform target uploads first, so the share uses the returned record
            // carrying the server ID.
            void ShareRecordToFriend(SocialPlatform platform)
            {
                UploadRecordThen(record =>
                {
                    ShareRecordPlatform(platform, record);
                });
            }

            // Closes the selector and opens the friend list in Share layout. On confirmation it
            // uploads once and sends the record to every selected friend.
            void OnClickGameInFriend()
            {
                PushToView(new ShareSelectViewModel { close = true });
                GA.Report(GADesigns.GameRecord_ShareGameinFriend);
                FriendsViewCtrler.ShowFriendList(selections =>
                {
                    ConfirmationBox.ShowMessage("是否将牌局分享给这位好友",(isYes, _) =>
                    {
                        if (isYes)
                        {
                            UploadRecordThen(record =>
                            {
                                selections.ForEach(userPropInfo =>
                                {
                                    // Subscribed with no handlers, so send results and errors are
                                    // ignored.
                                    ClientSendEventComm.SendRecordEvent(userPropInfo.userName, record).Subscribe();
                                });
                                HideFriendList();
                            });
                        }
                        else
                        {
                            FriendsViewCtrler.ClearSelection();
                        }
                        // On yes the selector closes right away, before the upload has finished.
                        ShareResultCallBack(isYes);
                    }, buttonLayoutType:ButtonLayoutType.OKButtonOnRight);
                }, null, PlayerListLayoutType.Share);
            }

            // Any open friend list is hidden before the selector is shown.
            HideFriendList();
            ShareSelectViewModel model = new ShareSelectViewModel
            {
                onSelect = ShareRecordToFriend,
                onClose = HideFriendList,
                isShowGameinFriendBtn = true,
                onShareToGameinFriend = OnClickGameInFriend,
                isShowMask = true
            };
            PushToView(model);
        }

        /// <summary>
        /// Only success closes the selector; failure leaves it open for another choice.
        /// </summary>
        private void ShareResultCallBack(bool isSuccess)
        {
            if (isSuccess)
            {
                PushToView(new ShareSelectViewModel{close = true});
            }
        }
        
        private void ShareRecordPlatform(SocialPlatform platform, GameRecordData record)
        {
            // An empty ID means the record has no server identity to link to, so the share stops
            // and the selector stays.
            if (string.IsNullOrEmpty(record.ID))
            {
                ShareResultCallBack(false);
                return;
            }
            HideFriendList();
            // 分享的时候，收藏的接口是灰度接口，需要用分享接口的数据。不能直接使用播放界面传过来的数据。
            var url = ShareSDKWrapper.buildShareRecordUrl(record.ID, record.UserName, record.GameSign);
            // In the editor or on PC no platform share runs. The URL is pushed back to the
            // selector as `toEncodingCode` instead.
            if (FeatureConfig.IsInEditor || FeatureConfig.IsPC)
            {
                PushToView(new ShareSelectViewModel
                {
                    toEncodingCode = url
                });
                return;
            }
            GA.Report(GADesigns.GameRecord_Share);
            
            var shareContent = ShareSDKWrapper.buildShareRecord(record.ID, record.UserName, record.GameSign, record.Score);
            
            // The job is created only for its side effect; its result callback closes the selector
            // on success.
            new ShareJob( 
                new ShareJob.ShareEvent
                {
                    eventType = ShareJob.ShareEventType.Record,
                    sharePlatform = platform,
                }, 
                shareContent,
                ShareResultCallBack
            );
        }

        private void HideFriendList()
        {
            FriendsViewCtrler.HideFriendList(PlayerListLayoutType.Record);
        }

        /// <summary>
        /// Broken new-game records are refused with a message. Otherwise the record is collected on
        /// the server, a collect event carrying the returned record's id is published, and the
        /// returned record goes back to the view.
        /// </summary>
        private async void CollectGameRecord(GameRecordData data, Action<string, GameRecordData> callback)
        {
            if (data.IsNewGameButBroken)
            {
                callback.Invoke("录像数据异常，无法播放和收藏", data);
                return;
            }
            try
            {
                var record = await App.dataUpdater.CollectRecord(data);
                {
                    // 收藏成功事件上报给服务器
                    App.Topics.Publish(
                        ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                            ActionTopic.ClickId.ClickGameRecordCollect, BuildRecordData(record))
                    );
                }
                callback.Invoke(null, record);
            }
            catch (Exception e)
            {
                DebugWrapper.LogException(new Exception("牌局录像上传失败！", e));
                callback(e.Message, data);
            }
        }
        
        /// <summary>
        /// `isCancel` is inverted into the Star label value. `UpdateLabel`'s success flag is
        /// reported, and the like event, with a `like?` flag, is published whatever the outcome.
        /// </summary>
        private async void PraisePlayerGame(bool isCancel, GameRecordData record,
            Action<bool> callback)
        {
            var isCollected = !isCancel;
            
            var (succ,_) = await App.dataUpdater.UpdateLabel(record, RecordLabelType.Star, isCollected, null);

            callback?.Invoke(succ);

            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickGameRecordLike, BuildRecordData(record, 
                    new Tuple<Edn, Edn>(Edn.Kw(null, "like?"), Edn.NewEBool(!isCancel))
                ))
            );
        }

        /// <summary>
        /// Temporary and shared-by-others lists are cleared locally and count as success. Only the
        /// collected clear goes through an awaited call whose boolean is reported. Other types
        /// report true without clearing anything.
        /// </summary>
        private async void DeleteAllOfType(GameRecordType type, Action<GameRecordType, bool> callback)
        {
            try
            {
                var ret = true;
                if (type == GameRecordType.NotCollected)
                {
                    App.dataUpdater.ClearAllTempRecord();
                }
                else if (type == GameRecordType.PlayerShare)
                {
                    App.dataUpdater.ClearAllFromOtherRecord();
                }
                else if (type == GameRecordType.Collected)
                {
                    ret = await App.dataUpdater.ClearAllCollectedRecord();
                }
                callback?.Invoke(type, ret);
            }
            catch (Exception e)
            {
                callback?.Invoke(type, false);
                DebugWrapper.LogExceptionWithExtraMessage(e, "清空临时牌局失败！");
            }
        }

        private async void DeleteGameRecord(GameRecordType recordType, GameRecordData record, Action<bool> callback)
        {
            // Success is passed to the view, which removes the row itself.
            var isSuccess = await App.dataUpdater.DeleteRecord(record);
            // 从牌局管理界面移除record
            DoCallback(callback, isSuccess);
        }

        /// <summary>
        /// Downloads by record code. A result with no `FilePath` is not playable and reports false.
        /// A playable one is replayed as `PlayerShare` before reporting true.
        /// </summary>
        private async void PlayByRecordCode(string recordCode, Action<bool> callback)
        {
            try
            {
                // 从服务器下载查看
                var recordInfo = await App.dataUpdater.DownloadRecord(recordCode);
                
                if (recordInfo.FilePath != null)
                {
                    PlayReplay(GameRecordType.PlayerShare, recordInfo);
                    callback.Invoke(true);
                    GA.Report(GADesigns.GameRecord_SearchThenPlay);
                    return;
                }
                callback.Invoke(false);
            }
            catch (Exception e)
            {
                HandleException(e);
                callback.Invoke(false);
            }
        }

        private void DoCallback(Action<bool> callback, bool isSuccess)
        {
            callback?.Invoke(isSuccess);
        }

        /// <summary>
        /// Publishes the play click first. The manager is hidden only when `TryPlayRecord`
        /// completes with true, and the continuation runs on the Unity context.
        /// </summary>
        private void PlayReplay(GameRecordType type, GameRecordData recordInfo)
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database,
                ActionTopic.ClickId.ClickGameRecordPlay, BuildRecordData(recordInfo))
            );
            
            TryPlayRecord(recordInfo, true)
                .ContinueWithUnityContext(r => {
                    if (r.IsCompletedSuccessfully && r.Result)
                    {
                        HideGameRecordManageView();
                    }
                });
        }

        /// <summary>
        /// Returns whether playback started. New-game records are checked for damage and for a
        /// known game type, loaded, then dispatched as a start-replay event. Older records need
        /// non-null `Messages` and open the player view. Any exception is shown through
        /// `HandleException` and gives false.
        /// </summary>
        public async Task<bool> TryPlayRecord(GameRecordData data, bool reopenManageViewWhenExit = false)
        {
            GameRecord.GameRecord record = null;

            try
            {
                if (data.IsNewGame && data.IsBroken)
                {
                    MessageBox.ShowMessage("录像数据异常，无法播放");
                    return false;
                }
                
                // Fetches the `design/new-games` entry from the Clojure context as a function and
                // calls it with the game type. Null means this client cannot play that game.
                if (data.IsNewGame && ClojureObjectConverter.CastFn(App.CljSystem.Context.Get(Clj.Keyword("design", "new-games"))).invoke(data.GameType) == null)
                {
                    MessageBox.ShowMessage("当前版本无法播放此录像，请更新客户端后再试。");
                    return false;
                }
                
                record = await App.dataUpdater.LoadRecordContent(data);

                if (data.IsNewGame)
                {
                    App.CljSystem.Dispatch(Clj.Map(
                        Clj.Keyword("event-id"), Clj.Keyword("event-id", "start-replay"),
                        Clj.Keyword("game-id"), data.NewGameId,
                        Clj.Keyword("user"), data.UserName,
                        Clj.Keyword("logs"), record.gameLogs,
                        Clj.Keyword("show-view-when-exit?"), reopenManageViewWhenExit,
                        Clj.Keyword("raw-record-data"), data,
                        Clj.Keyword("raw-record-content"), record
                    ));
                    return true;
                }

                if (record.Messages == null)
                {
                    MessageBox.ShowMessage("录像已损坏，无法播放");
                    return false;
                }
            }
            catch (Exception e)
            {
                HandleException(e);
                return false;
            }
            // Reached only for older-format records that passed every check, since new games
            // return earlier.
            PushToViewNoBlocking(new GameRecordPlayerView.Model()
            {
                IsShow = true,
                RecordData = data,
                Record = record,
                ReopenManageViewWhenExit = reopenManageViewWhenExit,
            });
            return true;
        }

        /// <summary>
        /// A TaskPool step handling only the `play` command; any other command yields Running once.
        /// While the download is pending it yields Running. A failed download or a record without a
        /// file path ends the iterator without a final status. After the confirmation, decline ends
        /// as Done and accept ends as Terminal once playback is requested.
        /// </summary>
        public IEnumerator<TaskPool.Status> HandleReplay(string cmd, string parms)
        {
            var status = TaskPool.Status.Running;
            if (cmd == "play")
            {
                GameRecordData record = null;
                var rep_id = parms;
                App.dataUpdater.DownloadRecord(rep_id)
                    .ToObservable()
                    .Subscribe(data =>
                    {
                        record = data;
                        // Set inside the subscription callbacks, so the loop below sees the change
                        // on its next step.
                        status = TaskPool.Status.Done;
                    }, exp =>
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(exp, "下载牌局失败：" + rep_id);
                        status = TaskPool.Status.Terminal;
                    });
                while (status == TaskPool.Status.Running) yield return status;
                // 牌局下载失败
                if (string.IsNullOrEmpty(record?.FilePath)) yield break;
                    
                // Reset so the second wait loop blocks until the confirmation box answers.
                status = TaskPool.Status.Running;
                ConfirmationBox.ShowMessage(
                    $"搜索到<color=yellow>“{record.UserName}”</color>在<color=yellow>{Configs.GetGameConfig(record.GameSign).GameName}</color>里的精彩牌局？是否播放",
                    (ret, _) =>
                    {
                        status = TaskPool.Status.Done;
                        if (ret)
                        {
                            PlayReplay(GameRecordType.PlayerShare, record);
                            status = TaskPool.Status.Terminal;
                        }
                    }, buttonLayoutType:ButtonLayoutType.OKButtonOnRight);

                while (status == TaskPool.Status.Running) yield return status;
            }

            yield return status;
        }


        /// <summary>
        /// Builds the extra data for click topics, with `record/id` first and the extras after.
        /// Example: a like gives [record/id, like?]. A record with no ID gives null, so the event
        /// carries no record data.
        /// </summary>
        private IEdnData BuildRecordData(GameRecordData record, params Tuple<Edn,Edn>[] extra)
        {
            if (record.ID == null) return null;
            return new RawEdnKeyValues(
                extra.Prepend(
                    new Tuple<Edn,Edn>(Edn.Kw("record", "id"), Edn.NewEString(record.ID))
                )
            );
        }
        
        
        /// <summary>
        /// Maps known record exceptions to user-facing text, logs it as an error and shows it in a
        /// message box.
        /// </summary>
        private void HandleException(Exception e)
        {
            string message;
            switch (e)
            {
                case RecordException _:
                    message = e.Message;
                    break;
                
                case BadFormatException _:
                    message = "录像文件已损坏！";
                    break;
                
                case FormatNotSupportException _:
                    message = "不支持播放此录像，请尝试升级到最新版本后播放";
                    break;
                
                // 缓存数量限制或者游戏未开始无法加载牌局记录
                case ResponseValidationFailedException e1:
                    // The message comes from the server response that failed validation.
                    message = ErrorRespException.BuildWhenStatusCodeNot200(e1.Response, JsonSmartParser.Parser).Message;
                    break;

                default:
                    message = "加载录像失败：" + ExceptionFormatter.ToUserFriendlyString(e, false);
                    break;
            }
            
            DebugWrapper.LogError(message);
            MessageBox.ShowMessage(message);
        }

        /// <summary>
        /// Server config at `record/actions` overrides local operations. Server ops are kept when
        /// their scope is null or contains this view id. A local op with a matching Id only fills a
        /// missing Text, and unmatched locals are appended. Inactive ops are dropped and the rest
        /// sorted by `SortIndex` descending. Example: server delete (sort 1, no text), local delete
        /// "Delete" and local share (sort 5) gives share, then delete with "Delete". Without server
        /// data the locals return unfiltered and unsorted.
        /// </summary>
        private RecordItemOpConfig[] MergeConfigs(GameRecordType type, RecordItemOpConfig[] locals)
        {
            var serverData = App.database.DynamicConfig.GetIn("record", "actions");
            locals ??= Array.Empty<RecordItemOpConfig>();
            if (serverData == null)
            {
                return locals;
            }

            var viewId = RecordType2ViewId(type);
            var ops = RecordItemOpConfig.ParseMatched(serverData, c =>
            {
                return c.Scope == null || c.Scope.Contains(viewId);
            });

            foreach (var op in locals)
            {
                var matched = ops.FirstOrDefault(i => i.Id == op.Id);
                if (matched != null)
                {
                    matched.Text ??= op.Text;
                }
                else
                {
                    ops.Add(op);
                }
            }

            return ops.Where(o => o.Active).OrderByDescending(i => i.SortIndex).ToArray();
        }


        /// <summary>
        /// Translates tab types into the view ids used by config scopes. Other types give a -1
        /// cast, so only ops with a null scope match them.
        /// </summary>
        public RecordManagerHyperlink.ViewId RecordType2ViewId(GameRecordType type)
        {
            return type switch
            {
                GameRecordType.NotCollected => RecordManagerHyperlink.ViewId.UserLocalNotCollect,
                GameRecordType.Collected => RecordManagerHyperlink.ViewId.UserLocalFavorite,
                GameRecordType.PlayerShare => RecordManagerHyperlink.ViewId.UserPublish,
                _ => (RecordManagerHyperlink.ViewId)(-1),
            };
        }
    }
}
