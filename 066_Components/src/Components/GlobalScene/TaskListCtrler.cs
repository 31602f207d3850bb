/*
 * Keeps a local tree of task-progress events and turns it into view models published over
 * App.viewModelPubsub: the task-list entrance button, the time-limit and mini-tip strips, the task
 * list window and a prop detail panel. The tree is replaced from the server on each login and
 * after a server game ends. Single server events go through HandleTaskEvent, which stores the
 * progress, adds the event to the tree, tracks unread IDs for Hide-effect events and returns
 * QueueTasks in display order. When no listable task exists, the entrance switches to store mode,
 * and the store lists seeds filtered by game type, server name and whether a current task already
 * uses that seed. The public controller fields must be assigned before events or clicks arrive,
 * and Init must run before a detail panel opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BestHTTP.Cookies;
using Components.DataCenter;
using Components.GamePropsStore.Scripts.View;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using Components.ServerEvent.Scripts.Handler;
using Components.Share;
using Components.ScreenShot;
using Components.Topic;
using Components.Topic.ActionTopic;
using Components.UI.PlayerList;
using Components.UniShare;
using GameBase.Http;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;
using Components.Friends;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.User;
using Nornerio.Protocol.ResponseProtocol;
using Zalnotia;
using UniRx;
using UnityEngine;
using static Components.ServerEvent.ClientSendEventComm;
using Components.Prop;
using ViewComponents.ScreenCapture;
using Nornerio.CoreData.Pay;

namespace Components.GlobalScene
{
    /// <summary>
    /// A plain controller object: construct it, call Init, and enumerate SubscribeTopics on a
    /// pub/sub host so login and game-end topics trigger refreshes.
    /// </summary>
    public class TaskListCtrler
    {
        private const string TAG = "#TaskListCtrler# ";

        /// <summary>
        /// Fills seed rewards into the detail panel model before it is published; it stays null
        /// until Init runs.
        /// </summary>
        private PropPanelCtrler _propPanelCtrler;

        /// <summary>
        /// Holds the current task events. PullPropTaskList clears and refills it, and each handled
        /// event is added to it. TaskCount reads its size.
        /// </summary>
        private TaskProgressEventTreeModel _taskTreeModel = new TaskProgressEventTreeModel();

        /// <summary>
        /// IDs of Hide-effect events that arrived without their own popup. The entrance shows how
        /// many are unread, and the set is emptied when the list window opens or on a first login.
        /// </summary>
        private HashSet<TaskProgressEventID> _unreadIds = new HashSet<TaskProgressEventID>();

        public PropStoreCtrler PropStoreCtrler;

        public FriendsViewCtrler FriendsListViewCtrler;

        /// <summary>
        /// Properties referenced by current tasks. SyncTaskProps rebuilds the list and FilterDoing
        /// reads it to exclude seeds the user is already working on.
        /// </summary>
        private List<Nornerio.CoreData.Prop.Property> _taskProps = new List<Nornerio.CoreData.Prop.Property>();

        public FastPropPackageCtrler FastPropPackageCtrler;

        /// <summary>
        /// Subscription that closes the QR share view when the logged-in user changes. Each new QR
        /// share replaces it, so only one is live at a time.
        /// </summary>
        private IDisposable _closeShareSelectViewDisposable;

        /// <summary>
        /// Remembers when OnVerifyPay last ran for each event. It is keyed by the event object, so
        /// lookups depend on TaskProgressEvent equality.
        /// </summary>
        private Dictionary<TaskProgressEvent, DateTime> _lastPayVerificationTimeDict
            = new Dictionary<TaskProgressEvent, DateTime>();

        public int TaskCount => _taskTreeModel.EventCount;

        /// <summary>
        /// Returns this so construction and Init can be chained. Every scene load republishes the
        /// entrance with canShow set to true.
        /// </summary>
        public TaskListCtrler Init()
        {
            SceneLoader.Instance.OnSceneLoad.Subscribe(_ =>
            {
                ShowListEntrance(true);
            });

            _propPanelCtrler = new PropPanelCtrler();

            return this;
        }

        /// <summary>
        /// Subscriptions are created lazily, so nothing is subscribed until the caller enumerates.
        /// The caller owns disposing each returned IDisposable.
        /// </summary>
        public IEnumerable<IDisposable> SubscribeTopics(ISub sub)
        {
            yield return sub.Subscribe<LoginSuccessTopic>(OnLoginEntrance);

            // Every server game end triggers a full pull of the task list.
            yield return sub.Subscribe<EndServerGameTopic>(_ =>
            {
                this.PullPropTaskList();
            });
        }

        /// <summary>
        /// On a first login, local task state and all task views are reset before pulling, so the
        /// new session does not show the previous list. Every login then pulls the list.
        /// </summary>
        private void OnLoginEntrance(LoginSuccessTopic topic)
        {
            if (topic.IsUserFirstLogin)
            {
                this._unreadIds.Clear();

                this._taskTreeModel.Clear();

                this.ShowListEntrance(true);

                this.HideTaskProgressListWindow();

                this.HideDetailPanel();
            }

            this.PullPropTaskList();
        }

        /// <summary>
        /// Writes the event into the shared data store first, then returns whatever the tree's Add
        /// returns. HandleTaskEvent builds its popups from that returned value rather than from the
        /// raw argument.
        /// </summary>
        private TaskProgressEvent UpdateProgressFromEvent(TaskProgressEvent taskProgressEvent)
        {
            App.dataUpdater.UpdateSingleTaskProgress(taskProgressEvent);
            return _taskTreeModel.Add(taskProgressEvent);
        }

        /// <summary>
        /// Replaces the whole tree with the server's list. Tasks whose expiry is not after the
        /// prop-server clock are dropped: expiry 1000 ms with server time 1000 ms is dropped. Each
        /// kept task's reward seeds are synced, then the entrance is republished.
        /// </summary>
        public void PullPropTaskList()
        {
            App.dataUpdater.SyncAllTaskProgresses().Subscribe(tasks =>
            {
                _taskTreeModel.Clear();
                tasks.Where(d => d.taskExpiredTimeStamp > App.database.NowMsInPropSvr).ForEach(d =>
                {
                    SyncTaskRewardSeeds(d.taskRewardSeedIDs);
                    _taskTreeModel.Add(d);
                });
                ShowListEntrance(true);
            }, ex =>
            {
                // A 404 response is treated as an empty list: the tree is cleared and the entrance
                // still refreshed, so it can switch to store mode. Other errors are only logged
                // and leave the previous tree in place.
                if (ex is ResponseValidationFailedException rvfex && rvfex.Response.GetStatusCode() == 404)
                {
                    _taskTreeModel.Clear();
                    //还是显示空列表
                    ShowListEntrance(true);
                    return;
                }
                DebugWrapper.LogExceptionWithExtraMessage(ex, "查询任务列表失败");
            });
        }

        /// <summary>
        /// Silence tasks are never listed. Other tasks pass when no ID filter is given, and an
        /// empty set counts as no filter: {} shows every non-Silence task while {"a"} shows only
        /// task a. A null model yields true when there is no filter.
        /// </summary>
        private bool FilterListableTask(TaskProgressModel taskProgressModel, HashSet<string> taskIds = null)
        {
            if (taskProgressModel?.EffectType != TaskEffectType.Silence)
            {
                if (taskIds != null && taskIds.Count != 0)
                {
                    return taskIds.Contains(taskProgressModel?.TaskID);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the mini-tip strip from unfinished, unexpired events that have a miniTip. A null
        /// array yields a model with null content, which hides the strip. Expiry here is checked
        /// against the local TimeTool clock, not the prop-server clock used by PullPropTaskList.
        /// </summary>
        private Components.TimeLimit.Script.TaskTipView.Model GetMiniTipModel(TaskProgressEvent[] events)
        {
            if (events == null)
            {
                return new Components.TimeLimit.Script.TaskTipView.Model(null);
            }

            return new Components.TimeLimit.Script.TaskTipView.Model(
                events
                    .Where(e => e.taskAddition != null && e.taskFinished < e.taskTarget &&
                                e.taskExpiredTimeStamp > TimeTool.TimeData.CurrentEpochTime &&
                                e.taskAddition.miniTip != null)
                    .Select(t => new Components.TimeLimit.Script.TaskTipView.SingleModel()
                    {
                        Title = t.taskAddition?.title,
                        Tip = t.taskAddition?.miniTip,
                        DeadlineTimeStamp = t.taskExpiredTimeStamp,
                        ShowDetail = (position) =>
                        {
                            // Captured per event, so clicking a tip opens the detail panel for
                            // that task's prop at the clicked position.
                            ShowDetailPanel(t.taskPropId, t.taskRewardSeedIDs, position);
                        }
                    }).ToArray());
        }

        /// <summary>
        /// Uses the same filter as the mini-tip strip but requires the TimeLimited show tag instead
        /// of a miniTip, so one event can appear in both strips.
        /// </summary>
        private Components.TimeLimit.Script.TimeLimitView.Model GetTimeLimitModel(TaskProgressEvent[] events)
        {
            if (events == null)
            {
                return new Components.TimeLimit.Script.TimeLimitView.Model(null);
            }

            return new Components.TimeLimit.Script.TimeLimitView.Model(
                events
                    .Where(e => e.taskAddition != null && e.taskFinished < e.taskTarget &&
                                e.taskExpiredTimeStamp > TimeTool.TimeData.CurrentEpochTime &&
                                e.taskAddition.showTags != null &&
                                e.taskAddition.showTags.Contains(TaskShowTag.TimeLimited))
                    .Select(t => new Components.TimeLimit.Script.TimeLimitView.SingleModel()
                    {
                        Title = t.taskAddition?.title,
                        DeadlineTimeStamp = t.taskExpiredTimeStamp,
                        ShowDetail = (position) =>
                        {
                            ShowDetailPanel(t.taskPropId, t.taskRewardSeedIDs, position);
                        }
                    }).ToArray());
        }

        /// <summary>
        /// Returns the queue tasks for one event with null entries removed. Reward seeds are synced
        /// and progress stored before any branching, so even Silence events update the data and
        /// still produce the PropPanel task.
        /// </summary>
        public async Task<List<QueueTask>> HandleTaskEvent(TaskProgressEvent taskProgressEvent)
        {
            var qTasks = new List<QueueTask>();
            SyncTaskRewardSeeds(taskProgressEvent.taskRewardSeedIDs);
            var taskProgressEventData = UpdateProgressFromEvent(taskProgressEvent);
            TaskEffectType effectType = taskProgressEvent.GetEffectType();
            switch (effectType)
            {
                // Silence updates data only, with no entrance refresh or popup.
                case TaskEffectType.Silence:
                    break;
                // Hide marks the event unread and refreshes the entrance and strips instead of
                // showing a popup.
                case TaskEffectType.Hide:
                    _unreadIds.Add(taskProgressEvent.ID);
                    qTasks.AddRange(await GetListEntranceAndTimeLimitQueueTask(true));
                    break;
                // Strong, Middle and any other effect show the event directly, so it is no longer
                // unread. The progress popup is queued before the task-start effect.
                default:
                    _unreadIds.Remove(taskProgressEvent.ID);
                    qTasks.Add(await GetTaskProgressEventQueueTask(taskProgressEventData));
                    qTasks.Add(await GetTaskEffectQueueTask(taskProgressEventData));
                    break;
            }

            // Built from the raw event, not from the tree's return value, and always appended
            // last.
            var propPanelModel = await
                FastPropPackageCtrler.GetPropPanelModel(GetTaskProgressModel(taskProgressEvent));

            qTasks.Add(new QueueTask(propPanelModel, "PropPanel"));

            // The progress task is null when the task is filtered out, and the effect task is null
            // unless the task has just started.
            return qTasks.Where(qt => qt != null).ToList();

        }

        /// <summary>
        /// Converts the server payload to a TaskProgressEvent, then uses the shared handling.
        /// </summary>
        public async Task<List<QueueTask>> HandleTaskEvent(ServerTaskEventData ted)
        {
            var te = TaskEventConverter.Convert(ted);
            return await HandleTaskEvent(te);
        }

        /// <summary>
        /// A fire-and-forget entry point that the caller cannot await. It pushes each queue task in
        /// the returned order.
        /// </summary>
        public async void HandleTaskEventAndShow(ServerTaskEventData ted)
        {
            var qts = await HandleTaskEvent(ted);

            qts.ForEach(ServerEventHandlerComm.Push);
        }

        private void SyncTaskRewardSeeds(string[] taskRewardSeedIDs)
        {
            // Null or empty ID arrays skip the request. Otherwise the sync is started with
            // ForceRun and is not waited on.
            if (!taskRewardSeedIDs.IsNullOrEmpty())
            {
                App.dataUpdater.MakeSureSeedsSync(taskRewardSeedIDs).ForceRun();
            }
        }

        /// <summary>
        /// Wraps one event in a list-item model and attaches its callbacks. isUnread comes from the
        /// caller, and only GetTasks passes the real unread state.
        /// </summary>
        public TaskProgressModel GetTaskProgressModel(TaskProgressEvent eventData, bool isUnread = false)
        {
            TaskProgressModel taskProgressModel = new TaskProgressModel(eventData)
            {
                isUnread = isUnread,
                onGetTaskPropError = (Exception e) => { DebugWrapper.LogError(e); },
                ExchangeAction = () => OnClickExchange(eventData),
                TaskShareAction = (() => Share(eventData.ShareSeedId))
            };

            // The detail and prop-fetch hooks exist only when the task has a prop ID. GetTaskProp
            // is deferred, so each subscription issues its own GetOrSyncProp call.
            if (eventData.taskPropId != null)
            {
                //点击单个任务弹出详情页面
                taskProgressModel.showDetailBtnOnClick = ShowDetailPanel;

                taskProgressModel.GetTaskProp = Observable.Create<Property>(observer =>
                    App.dataUpdater.GetOrSyncProp(eventData.taskPropId).Subscribe(observer));
            }

            // The pay feedback button is wired only when the event's addition carries an OnClick
            // hyperlink.
            var payFeedbackHyperlink = eventData?.taskAddition?.payFeedbackInteraction?.OnClick;
            if (payFeedbackHyperlink != null)
            {
                taskProgressModel.OnGivePayFeedback = async () =>
                {
                    await App.openerHub.OpenAsync(payFeedbackHyperlink);
                };
            }

            // Pay re-check is wired only when the hyperlink is a PayVerificationHyperlink. Support
            // is evaluated at call time against the channels the database reports, and is false
            // when that list is null.
            if (eventData?.taskAddition?.payRecheckInteraction?.OnClick is PayVerificationHyperlink payVerificationHyperlink)
            {
                taskProgressModel.IsVerifyPaySupport = () =>
                        App.database.SupportPayChannels?.Contains(payVerificationHyperlink.channel) ?? false;
                // The model gets the last time stored when it is built, so a verification done
                // later is seen only by models built afterwards.
                taskProgressModel.lastVerifyPayDateTime =
                        _lastPayVerificationTimeDict.ContainsKey(eventData) ? _lastPayVerificationTimeDict[eventData]: DateTime.MinValue;
                taskProgressModel.OnVerifyPay = async () =>
                {
                    // The time is recorded before the link opens, so it is kept even if OpenAsync
                    // fails.
                    _lastPayVerificationTimeDict[eventData] = DateTime.Now;
                    await App.openerHub.OpenAsync(payVerificationHyperlink);
                };
            }
            return taskProgressModel;
        }

        /// <summary>
        /// For exchange tasks already in the database, subtracts the first reward's needs from the
        /// local counts by name, clamped at zero: count 5 with need 3 gives 2, and count 2 with
        /// need 3 gives 0. The exchange event is then sent whatever the category.
        /// </summary>
        private void OnClickExchange(TaskProgressEvent eventData)
        {
            if (eventData.taskCategory == TaskCategory.ExchangeTask &&
                App.database.TaskProgresses.ContainsKey(eventData.ID))
            {
                var exchangedTask = App.database.TaskProgresses[eventData.ID];
                // Only the first reward is used, here and in the event sent below.
                var rewardNeeds = exchangedTask.taskRewards[0].rewardInfo.taskNeeds;
                foreach (var tsk in exchangedTask.taskNumbers)
                {
                    var matched = rewardNeeds.FirstOrDefault(n => n.name == tsk.name);
                    if (matched != null)
                    {
                        tsk.count = Math.Max(0, tsk.count - matched.count);
                    }
                }
            }
            
            // A fire-and-forget send carrying the task ID and first reward ID. The local counts
            // above are already reduced when it starts.
            SendEvent(
                new System.Tuple<Edn, Edn>(Keyword.Type, Keyword.Action.Exchange),
                new System.Tuple<Edn, Edn>(EdnHelper.ParseKw("task-id"), Edn.NewEString(eventData.taskID)),
                new System.Tuple<Edn, Edn>(EdnHelper.ParseKw("reward-id"), Edn.NewEString(eventData.taskRewards[0].rewardID)))
                .ForceRun();
        }

        /// <summary>
        /// Null or empty seed IDs do nothing. Otherwise the QR view and the friend list open
        /// together, and picking a platform in the QR view closes the friend picker.
        /// </summary>
        private void Share(string shareSeedId)
        {
            if (string.IsNullOrEmpty(shareSeedId))
            {
                return;
            }

            ShareByQrCode(shareSeedId, HideFriendListViewAndShareView);
            ShareToFriends(shareSeedId);
            ShareToThirdParty(shareSeedId);
        }

        /// <summary>
        /// Closes every share surface: the share select view (except on PC and in the editor), the
        /// friend picker and the select hub.
        /// </summary>
        private void HideFriendListViewAndShareView()
        {
            //In PC, 点击二维码按钮的时候已经会自动隐藏了
            if (!FeatureConfig.IsPC && !FeatureConfig.IsInEditor)
            {
                App.viewModelPubsub.Publish(new ShareSelectViewModel()
                {
                    close = true
                });
            }

            App.viewModelPubsub.Publish(
                Components.UI.PlayerList.SelectPlayerModelingView.Model.Hide(PlayerListLayoutType.SelectFriendFromFriends));
            
            App.viewModelPubsub.Publish(
                new SelectHubView.Model { isShow = false });
        }

        /// <summary>
        /// Only the first selected friend receives the share. Confirming and cancelling both close
        /// the share views.
        /// </summary>
        private void ShareToFriends(string shareSeedId)
        {
            FriendsListViewCtrler.ShowFriendList(to =>
                {
                    var sendToUser = to.FirstOrDefault();

                    if (sendToUser != null)
                    {
                        App.Topics.Publish(new ActionClickTopic(ClickId.TeamTaskShare,
                            App.database.GetBasicContext(),
                            new RawEdnKeyValues(new[] {new System.Tuple<Edn, Edn>(
                                    EdnHelper.ParseKw("task/share-seed-id"),
                                    Edn.NewEString(shareSeedId)),
                                new System.Tuple<Edn, Edn>(
                                    EdnHelper.ParseKw("to"),
                                    EdnHelper.Vector(
                                        Edn.NewEString(sendToUser.userName)))})));
                    }

                    HideFriendListViewAndShareView();
                },
                () =>
                {
                    HideFriendListViewAndShareView();
                },
                PlayerListLayoutType.SelectFriendFromFriends);
        }

        private void ShareToThirdParty(string shareSeedId)
        {
        }

        /// <summary>
        /// Publishes the QR view for the seed's share URL. Choosing a platform reports it, opens
        /// the screenshot preview and closes the other share surfaces. The preview callback
        /// captures the screen at full size, saves it as a JPEG in the cache and shares it, closing
        /// the QR view only on success.
        /// </summary>
        private void ShareByQrCode(string shareSeedId, Action transferDone)
        {
            var username = App.database.CurrentUsername;
            var url = ShareController.GetShareSeedUrl(shareSeedId, username);

            App.viewModelPubsub.Publish(new ShareWithQRCodeViewModel()
            {
                IsShow = true,
                QRCodeToShare = url,
                SupportPlatforms = ShareController.SupportPlatforms.ToArray(),
                OnSelectPlatform = platform =>
                {
                    ShareController.ReportSelectPlatform(platform);
                    App.viewModelPubsub.Publish(ScreenshotImageViewModel.ShareScreenshot(url, null, async option =>
                    {
                        // The cache file name is fixed, so each capture overwrites the previous
                        // one.
                        var pngPath = GameBase.CacheHelper.GetFullPath("screenShotTmp.jpg", "cache");

                        var png = await ViewComponents.ScreenCapture.ScreenShot.Take(new ScreenShotOptions()
                        {
                            Width = Screen.width,
                            Height = Screen.height,
                            CameraOptions =  option.CameraOptions,
                            onCaptureGPUFrame = () =>
                            {
                                App.viewModelPubsub.Publish(ScreenshotImageViewModel.Hide());
                            }
                        });

                        ScreenShotHelper.SaveAsJpgFileThenDestroyResource(png, pngPath);

                        ShareController.ShareProp(platform,
                            pngPath,
                            result =>
                            {
                                if (result)
                                {
                                    CloseShareView();
                                }
                            });
                    }));
                    // Runs right after the preview is published, not after sharing finishes.
                    transferDone?.Invoke();
                }
            });

            GA.Report(GADesigns.Share_ShowQRCode);

            // Disposes any earlier user-change subscription before creating the new one.
            _closeShareSelectViewDisposable?.Dispose();
            _closeShareSelectViewDisposable =
                App.Topics.Subscribe<LoginSuccessTopic>(topic =>
                {
                    if (topic.IsUserChanged)
                        CloseShareView();
                });
        }

        private void CloseShareView()
        {
            App.viewModelPubsub.Publish(new ShareWithQRCodeViewModel() { IsShow = false });
        }

        /// <summary>
        /// Returns null for Silence tasks. While the popup shows, the view's hooks hide the
        /// entrance, list window and detail panel and set the database flag. Afterwards they clear
        /// the flag and restore the entrance; the flag keeps the entrance hidden in between.
        /// </summary>
        private async Task<QueueTask> GetTaskProgressEventQueueTask(TaskProgressEvent eventData)
        {
            var taskProgressModel = GetTaskProgressModel(eventData);

            if (!FilterListableTask(taskProgressModel))
            {
                return null;
            }

            var reward = new TaskProgressEventView.Model()
            {
                taskProgressModel = taskProgressModel,
                onBeforeRefreshView = () =>
                {
                    ShowListEntrance(false);
                    HideTaskProgressListWindow();
                    App.database.IsShowingTaskListOrTaskProgress = true;
                    HideDetailPanel();
                },
                onAfterRefreshView = () =>
                {
                    App.database.IsShowingTaskListOrTaskProgress = false;
                    ShowListEntrance(true);
                }
            };

            //single task show
            var effectType = reward.TaskEffectType;

            var propId = taskProgressModel.PropID;
            // Only Strong and Middle popups load the prop. A failed load leaves property null,
            // because GetProperty logs and returns null.
            if ((effectType == TaskEffectType.Strong || effectType == TaskEffectType.Middle)
                && propId != null)
            {
                reward.property = await GetProperty(propId);
            }

            return new QueueTask(reward);
        }

        private async Task<QueueTask> GetTaskEffectQueueTask(TaskProgressEvent eventData)
        {
            // Produces a start effect only when no progress exists on a task with a positive
            // target: 0 of 5 passes, while 2 of 5 or 0 of 0 return null.
            if (eventData.taskFinished >= eventData.taskTarget || eventData.taskFinished != 0)
            {
                return null;
            }

            var propId = GetTaskProgressModel(eventData).PropID;

            if (propId == null)
            {
                return null;
            }

            var view = new TaskEffectShowView.Model
            {
                EventType = TaskEventType.TaskStart,
                TaskEffectType = eventData.GetEffectType(),
                Message = eventData.ToDescription(),
                Property = await GetProperty(propId)
            };

            return new QueueTask(view, "TaskEffectShowView");
        }

        /// <summary>
        /// Turns lookup failures into a logged null, so popups still queue without the prop.
        /// </summary>
        private async Task<Property> GetProperty(string propId)
        {
            try
            {
                return await App.dataUpdater.GetOrSyncProp(propId);
            }
            catch (Exception exception)
            {
                DebugWrapper.LogExceptionWithExtraMessage(exception, "获取道具信息失败：" + propId);
            }

            return null;
        }

        //入口可能被隐藏
        public async void ShowListEntrance(bool canShow = true)
        {
            var qts = await GetListEntranceAndTimeLimitQueueTask(canShow);
            qts.ForEach(qt => App.viewModelPubsub.Publish(qt.Model));
        }
        
        private async Task<List<QueueTask>> GetListEntranceAndTimeLimitQueueTask(bool canShow)
        {
            // hasTask is true when any event in the tree is listable, and it decides between List
            // and Store mode.
            bool hasTask = _taskTreeModel.GetSortedProgressTaskModel()
                .Any(t => FilterListableTask(GetTaskProgressModel(t)));
            
            var TaskListEntranceStatus = hasTask
                ? TaskListEntranceView.Status.List
                : TaskListEntranceView.Status.Store;

            Action onClick = TaskProgressListBtnOnClick;
            if (TaskListEntranceStatus == TaskListEntranceView.Status.Store)
            {
                onClick = PropStoreBtnOnClick;
            }

            var qts = new List<QueueTask>();
            // IsShow short-circuits: HasNewTask, which loads task props and scans the store, is
            // awaited only when canShow is true and no listable task exists. The entrance stays
            // hidden while a list or progress popup is flagged as showing. UnreadCount counts
            // unread entries across all tasks, including Silence ones.
            qts.Add(new QueueTask(new TaskListEntranceView.Model()
            {
                IsShow = canShow && (hasTask || await HasNewTask())
                && !App.database.IsShowingTaskListOrTaskProgress,
                OnClick = onClick,
                UnreadCount = GetTasks().Count(t => t.isUnread),
                status = TaskListEntranceStatus
            }, "TaskListEntranceView"));

            // When canShow is false, null is passed, which yields empty time-limit and tip models
            // and hides both strips.
            TaskProgressEvent[] events = !canShow ? null : _taskTreeModel.GetSortedProgressTaskModel().ToArray();
            qts.Add(new QueueTask(GetTimeLimitModel(events), "TimeLimitView"));
            qts.Add(new QueueTask(GetMiniTipModel(events), "TaskTipView"));
            return qts;
        }

        /// <summary>
        /// Hides the entrance before opening the list window.
        /// </summary>
        private void TaskProgressListBtnOnClick()
        {
            GA.Report(GADesigns.ServerEventTaskListBtnOnClick);

            ShowListEntrance(false);

            ShowTaskProgressListWindow();
        }

        private void PropStoreBtnOnClick()
        {
            // 这个是跳转道具商城的入口
            GA.Report(GADesigns.ServerEventTaskListStoreBtnOnClick);
            ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryForTaskEntry);
        }

        /// <summary>
        /// Shows the loading view until the store's observable emits. On error the loading view is
        /// closed with its third flag set and the failure is logged. The store lists only seeds
        /// that pass FilterSeed.
        /// </summary>
        private void ClickOpenStoreAndLoadingView(LoadingViewType loadingViewType)
        {
            App.viewModelPubsub.Publish(new LoadingViewModel(loadingViewType, true));

            this.PropStoreCtrler.Show(new PropStoreCtrler.Option()
            {
                Filter =
                    FilterSeed
            }).Subscribe(_ =>
            {
                App.viewModelPubsub.Publish(new LoadingViewModel(loadingViewType, false));
            }, exp =>
            {
                App.viewModelPubsub.Publish(new LoadingViewModel(loadingViewType, false,
                    true));
                DebugWrapper.LogExceptionWithExtraMessage(exp, "刷新道具店数据失败");
            });

            GAImportProp.PropStore.RequireShow(Enum.GetName(typeof(LoadingViewType), loadingViewType));
        }

        /// <summary>
        /// Reloads task props first so FilterDoing sees the current tasks. Returns true when any
        /// seed for sale fits this game and is not already a task.
        /// </summary>
        private async Task<bool> HasNewTask()
        {
            await SyncTaskProps();
            return App.database.SeedsForSale.Any(FilterSeed);
        }

        /// <summary>
        /// Matches a seed's task restrictions to the current game, treating an Unknown game type as
        /// KitBash. A seed with no task info, or with both lists null or empty, never matches.
        /// Otherwise a null list counts as a match but an empty one does not: types [KitBash] with
        /// null names matches KitBash on any server, but with empty names it does not.
        /// </summary>
        private bool FilterGame(PropertySeed seed)
        {
            var gameType = App.database.ServerGameType;
            if (gameType == ServerGameType.Unknown)
            {
                gameType = ServerGameType.KitBash;
            }

            var serverGameName = App.database.NowUserScene.ServerGameName;
            if (seed.PropertyTask?.GameTypes.IsNullOrEmpty() != false
                && seed.PropertyTask?.ServerNames.IsNullOrEmpty() != false)
            {
                return false;
            }

            return seed.PropertyTask?.GameTypes?.Contains(gameType) != false
                   && seed.PropertyTask?.ServerNames?.Contains(serverGameName) != false;
        }

        /// <summary>
        /// Rebuilds the list from scratch, awaiting each unexpired task's prop one at a time.
        /// Failures are logged and skipped, so one bad prop does not stop the rest.
        /// </summary>
        private async Task SyncTaskProps()
        {
            _taskProps.Clear();
            var tasks = GetTasks();
            foreach (var e in tasks.Where(e => e.ExpiredTimeStampMs > App.database.NowMsInPropSvr && e.GetTaskProp != null))
            {
                try
                {
                    var p = await e.GetTaskProp.ToTask();
                    _taskProps.Add(p);
                }
                catch (Exception exception)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(exception, "获取道具信息失败：" + e.PropID);
                }
            }
        }

        /// <summary>
        /// True when a current task's prop comes from the same seed.
        /// </summary>
        private bool FilterDoing(PropertySeed seed)
        {
            return _taskProps.Any(p => p.propSeed?.seedId == seed.seedId);
        }

        private bool FilterSeed(PropertySeed seed)
        {
            return FilterGame(seed) && FilterDoing(seed) == false;
        }
        /// <summary>
        /// Lazy: models are rebuilt on every enumeration, so callers that enumerate twice build
        /// callbacks twice and see the unread set as it is at that moment.
        /// </summary>
        private IEnumerable<TaskProgressModel> GetTasks()
        {
            var inputs = _taskTreeModel.GetSortedProgressTaskModel();
            var outputs = inputs.Select(x =>
            {
                var unread = _unreadIds.Contains(x.ID);
                return GetTaskProgressModel(x, unread);
            });
            return outputs;
        }

        /// <summary>
        /// Returns false and shows nothing when no task passes the filter. Opening the list clears
        /// all unread IDs, including those of tasks excluded by taskIds.
        /// </summary>
        public bool ShowTaskProgressListWindow(HashSet<string> taskIds = null)
        {
            var models = GetTasks().Where(t =>
            {
                return FilterListableTask(t, taskIds);
            }).ToList();

            if (models.Count == 0)
            {
                return false;
            }

            // IsShowMoreTask is given the method itself, so the window decides when to run the
            // store scan.
            App.viewModelPubsub.Publish(new Components.ServerEvent.TaskListWindow.Model()
            {
                isShow = true,
                IsShowMoreTask = HasNewTask,
                taskModels = models,
                OnShow = () =>
                {
                    App.database.IsShowingTaskListOrTaskProgress = true;
                },
                OnClose = () =>
                {
                    GA.Report(GADesigns.ServerEventTaskListWindowCloseBtnOnClick);
                    HideTaskProgressListWindow();
                    ShowListEntrance(true);
                    HideDetailPanel();
                },
                OnClickMoreTask = () =>
                {
                    GA.Report(GADesigns.ServerEventTaskListWindowMoreTask);
                    ClickOpenStoreAndLoadingView(LoadingViewType.StoreEntryForTaskMore);
                },
            });

            // Cleared after publishing, so the models published above still carry their unread
            // flags.
            _unreadIds.Clear();

            return true;
        }

        /// <summary>
        /// Clears the showing flag before the hide model goes out.
        /// </summary>
        private void HideTaskProgressListWindow()
        {
            App.database.IsShowingTaskListOrTaskProgress = false;
            App.viewModelPubsub.Publish(new Components.ServerEvent.TaskListWindow.Model()
            {
                isShow = false
            });
        }

        /// <summary>
        /// Loads the prop, then either shows a plain shell panel for NoShowing props, or fetches
        /// the reward seeds and publishes a TaskInfo panel once seed rewards are filled.
        /// onNetRequestComplete runs when the fetch succeeds or fails; onClose runs when the panel
        /// reports its show state closing.
        /// </summary>
        private void ShowDetailPanel(string propId, string[] rewardSeeds, Vector3 pos,
            Action onNetRequestComplete = null, Action onClose = null)
        {
            GA.Report(GADesigns.ServerEventShowTaskDetailPanelOnClick);
            App.dataUpdater.GetOrSyncProp(propId).Subscribe(async property =>
            {
                onNetRequestComplete?.Invoke();

                if (property.Appearance?.ShowTags?.Contains(PropertyShowTag.NoShowing) == true)
                {
                    FastPropPackageCtrler.ShowPropPanel(property, PropEffectMode.Shell, true,
                        null, null, true);
                    return;
                }

                // Overwrites the prop's rewards with the task's reward seeds, which is null when
                // the task has none.
                property.rewards = await GetTaskRewards(rewardSeeds);

                var model = new Components.Prop.View.PropPanel.Model()
                {
                    propEffectMode = PropEffectMode.TaskInfo,
                    prop = property,
                    onShowStateClose = _ =>
                    {
                        onClose?.Invoke();
                    },
                    getCurrentTime = () => App.database.NowMsInPropSvr,
                    position = pos
                };

                _propPanelCtrler.FillSeedReward(model.Prop, () => { App.viewModelPubsub.Publish(model); });
            }, exp =>
            {
                MessageBox.ShowMessage("网络错误，获取任务信息失败，请稍后再试试。");

                onNetRequestComplete?.Invoke();

                DebugWrapper.LogExceptionWithExtraMessage(exp, "获取道具信息失败：" + propId);
            });
        }

        /// <summary>
        /// Null input gives null. Otherwise it waits for the seeds to sync and wraps each one as a
        /// seed reward, in the order the sync returns them.
        /// </summary>
        public async Task<PropertyReward[]> GetTaskRewards(string[] rewardSeeds)
        {
            if (rewardSeeds == null)
            {
                return null;
            }

            var seeds = await App.dataUpdater.MakeSureSeedsSync(rewardSeeds).ToTask();

            return seeds.Select(x => new PropertyReward()
            {
                type = PropertyRewardType.seed,
                seed = x
            }).ToArray();
        }

        /// <summary>
        /// Reads seeds straight from the database without syncing, so unsynced IDs give whatever
        /// GetSeed returns. Null input gives an empty array rather than null, unlike
        /// GetTaskRewards.
        /// </summary>
        public PropertyReward[] GetTaskRewardsWithoutSync(string[] rewardSeeds)
        {
            return rewardSeeds?.Select(seed => App.database.GetSeed(seed)).Select(x => new PropertyReward()
            {
                type = PropertyRewardType.seed,
                seed = x
            }).ToArray() ?? Array.Empty<PropertyReward>();
        }

        /// <summary>
        /// Hides the panel by publishing a TaskInfo-mode model with isShow set to false.
        /// </summary>
        private void HideDetailPanel()
        {
            App.viewModelPubsub.Publish(new Components.Prop.View.PropPanel.Model()
            {
                isShow = false,
                propEffectMode = PropEffectMode.TaskInfo
            });
        }
    }
}
