/*
 * Shared helpers that carry a server event from received data to a view. First the event's links,
 * prop and seed ids, and any sender or location missing from the database are synced through the
 * data updater. Then queue tasks are pushed into model pipes, chosen either by the event
 * controller or by each task's own PipeId. View models and buttons are built from the event's
 * fields, and every operation on an event is recorded and reported through HandleEventOperation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.GlobalScene;
using Components.HyperlinkOpeners;
using Components.ServerEvent.View;
using Components.User;
using Nornerio.Bamboo.UniReport;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.User;
using Zalnotia;
using UniRx;
using UnityEngine;

namespace Components.ServerEvent.Scripts.Handler
{
    // 命令队列处理逻辑
    public static class ServerEventHandlerComm
    {
        public static GlobalSceneController GlobalScene =>
            App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        static ServerEventController ServerEventCtrler => (GlobalScene).ServerEventController;
        /// <summary>
        /// Both lookups read the event controller on each access: GetPipe picks a pipe by id, while
        /// GetPipeByData lets the controller choose a pipe from the event.
        /// </summary>
        public static Func<string, ModelPipe> GetPipe => ServerEventCtrler.GetPipe;
        internal static Func<ServerEventData, ModelPipe> GetPipeByData => ServerEventCtrler.GetPipe;

        /// <summary>
        /// Queue tasks are pushed whether the sync succeeds or fails, so a failed fetch never drops
        /// a view. WhenReceived links are opened only after a successful sync; a failure is logged
        /// instead.
        /// </summary>
        public static void SyncDataAndHandleQueueTask(ServerEventData eventData, List<QueueTask> queueTasks)
        {
            SyncEventData(eventData).Subscribe(_ =>
            {
                HandleQueueTask(queueTasks, eventData);
                eventData.WhenReceived?.ForEach(hyperlink => App.openerHub.OpenAsync(hyperlink));
            }, err =>
            {
                HandleQueueTask(queueTasks, eventData);
                DebugWrapper.LogExceptionWithExtraMessage(err, "同步直送消息内容失败");
            });
        }

        private static void HandleQueueTask(List<QueueTask> qTasks, ServerEventData data)
        {
            // Null data counts as the default situation, so PushModels routes each task by its own
            // PipeId. With event data outside the default situation, every task goes to the pipe
            // the controller picks for that event.
            var isDefaultSituation = data == null || ServerEventController.IsDefaultSituation(data);
            qTasks?.ForEach(qt =>
            {
                // Null tasks and tasks without a model are skipped, and a null list does nothing.
                if (qt?.Model == null) return;
                var pipe = isDefaultSituation ? GetPipe(qt.PipeId) : GetPipeByData(data);
                pipe.SeqPush(qt);
            });
        }

        public static void PushModels(List<QueueTask> qTasks) => HandleQueueTask(qTasks, null);

        /// <summary>
        /// Wraps a bare model in a tail-enqueued task tagged "non-blocking". Because no event data
        /// is passed, the task is routed by its own PipeId.
        /// </summary>
        public static void Push(object model, Action onComplete)
        {
            PushModels(new List<QueueTask>()
            {
                new QueueTask(model, onComplete, "non-blocking")
                {
                    EnqueueType = EnqueueType.Tail
                }
            });
        }

        public static void Push(object model) => Push(model, null);

        public static void SyncDataAndForcePushModel(ServerEventData eventData, object model)
        {
            SyncEventData(eventData).Subscribe(_ =>
            {
                GetPipeByData(eventData).ForcePush(model);
            }, err =>
            {
                GetPipeByData(eventData).ForcePush(model);
                DebugWrapper.LogExceptionWithExtraMessage(err, "同步直送消息内容失败");
            });
        }
        
        public static IObservable<IHyperlink[]> SyncEventData(ServerEventData data)
        {
            // Gathers every link to refresh: the Sync list, plus one prop link per PropIds entry
            // and one seed link per SeedIds entry. Null lists add nothing.
            var hyperlinks = new HashSet<IHyperlink>(data.Sync ?? Enumerable.Empty<IHyperlink>());
            data.PropIds?.Select(pId => new PropHyperlink() { propId = pId })
                .ForEach(h => hyperlinks.Add(h)); 
            data.SeedIds?.Select(sId => new SeedHyperlink() { seedId = sId })
                .ForEach(h => hyperlinks.Add(h)); 
            // Both flags are taken before From and Location are added, so a sender who is the
            // current user does not by itself trigger a user refresh.
            var isPropChanged = hyperlinks.Any(link => link is PropPackageHyperlink or PropHyperlink);
            var isSelfChanged = hyperlinks.Any(link => link is UserHyperlink r && r.username == App.database.CurrentUsername);
            
            // The sender and location are synced only when the database has no entry for them.
            foreach (var link in new[] { data.From, data.Location })
            {
                if (!App.dataUpdater.HitInDatabase(link))
                {
                    hyperlinks.Add(link);
                }
            }
            
            // For task-expired events, the matching task progress is expired as soon as this
            // method runs, not when the sync completes.
            if (data is ServerTaskExpiredEventData eventData)
            {
                App.dataUpdater.ExpireSingleTaskProgress(TaskEventConverter.Convert(eventData));
            }
            
            // The syncs are combined with WhenAll. Only on completion, not on error, is the prop
            // package reopened when a prop link was involved, and the user info refreshed when the
            // current user's link was.
            return hyperlinks.Select(App.dataUpdater.SyncHyperlinkData).WhenAll().DoOnCompleted(() =>
            {
                if (isPropChanged) App.openerHub.OpenAsync(new PropPackageHyperlink());
                if (isSelfChanged) GlobalScene.userCtrler.RefreshUserInfo();
            });
        }

        private const string Tag = nameof(ServerEventHandlerComm);

        /// <summary>
        /// Missing show settings fall back to defaults: EffectLevel and DurationMs to 0, Closeable
        /// to false. Times is at least 1, so 0 or absent gives 1, while 3 stays 3.
        /// </summary>
        public static T BuildViewModel<T>(ServerEventData eventData)
            where T : DirectEventViewModel, new()
        {
            var user = ParseUserFromHyperLink(eventData.From);
            var location = ExtendHyperlink.GetName(eventData.Location, App.database);
            // A non-empty location name gets the 在 prefix; an empty one stays empty.
            if (!string.IsNullOrEmpty(location))
            {
                location = $"在{location}";
            }
            // OnClickFrom is null when there is no sender, but OnClickLocation is always set, even
            // for a null location. OnClickClose records the close operation.
            return new T()
            {
                EventType =  eventData.Type,
                EffectLevel = eventData.Show?.EffectLevel ?? 0,
                From = ExtendHyperlink.GetName(eventData.From, App.database),
                OnClickFrom = eventData.From == null ? null : GetHyperlinkOpener(eventData.From),
                userOfFrom = user,
                Location =  location,
                OnClickLocation = GetHyperlinkOpener(eventData.Location),
                Message = eventData.Message,
                Title = eventData.Title,
                SubTitle = eventData.SubTitle,
                DurationMs = eventData.Show?.Duration ?? 0,
                Times = Math.Max(eventData.Show?.Times ?? 0, 1),
                Buttons = BuildButtonModels(eventData),
                Closeable = eventData.Interaction?.IsEventCloseable ?? false,
                OnClickClose = () => HandleEventOperation(eventData, EventOperation.ClickCloseButton),
                StatisticId = eventData.StatisticId, // 统计Id
                Tag = eventData.Tag, // Tag

            };
        }

        /// <summary>
        /// The interaction's own title and link form the first button, followed by any extra
        /// Buttons. Entries the opener hub cannot open are dropped, so an unsupported main link
        /// with two supported extras yields two buttons. No interaction yields no buttons at all.
        /// </summary>
        public static DirectEventViewModel.ButtonModel[] BuildButtonModels(ServerEventData eventData)
        {
            var interaction = eventData.Interaction;
            if (interaction == null) return Array.Empty<DirectEventViewModel.ButtonModel>();
            return Enumerable.Repeat(new ServerEventButtonData()
                    {
                        Title = interaction.Title,
                        OnClick = interaction.OnClick,
                        IsHoldEventWhenClick = interaction.IsHoldEventWhenClick
                    }, 1)
                .Concat(interaction.Buttons ?? Enumerable.Empty<ServerEventButtonData>())
                .Select(d => BuildButtonModel(d, eventData))
                .Where(m => m != null).ToArray();
        }

        public static DirectEventViewModel.ButtonModel BuildButtonModel(ServerEventButtonData data, ServerEventData context)
        {
            if (!App.openerHub.IsSupport(data.OnClick)) return null;
            // Title defaults to 查看. A click opens the link, publishes a ButtonClickEvent, then
            // records ClickContentButton together with this button.
            return new DirectEventViewModel.ButtonModel()
            {
                Title = data.Title ?? "查看",
                HyperlinkType =  data.OnClick.GetType(),
                OnClick = () =>
                {
                    App.openerHub.OpenAsync(data.OnClick);
                    PushButtonClickEvent(data, context);
                    HandleEventOperation(context, EventOperation.ClickContentButton, data);
                },
                OriginalAppearance = data.Appearance as OriginalAppearance,
                Appearance = BuildButtonApprModel(data.Appearance),
                AutoCloseEventWhenClick = !data.IsHoldEventWhenClick
            };
        }

        /// <summary>
        /// A seed-based appearance looks its seed up in the database now, and an appearance-based
        /// one is passed through unchanged. Any other appearance, or null, yields null.
        /// </summary>
        public static DirectEventViewModel.IButtonApprModel BuildButtonApprModel(IServerEventButtonAppearance appearance)
        {
            if (appearance == null) return null;
            if (appearance is FromSeedAppearance fromPropAppr)
            {
                return new DirectEventViewModel.ButtonApprFromPropModel()
                {
                    AppearanceSource = App.database.GetSeed(fromPropAppr.SeedId)
                };
            }

            if (appearance is FromSeedApprAppearance fromPropApprAppr)
            {
                return new DirectEventViewModel.ButtonApprFromPropApprModel()
                {
                    Appearance = fromPropApprAppr
                };
            }

            return null;
        }

        public static DirectEventViewModel.IButtonApprModel BuildButtonApprModelFromHyperlink(IHyperlink onClick)
        {
            if (onClick is SeedHyperlink seedHyperlink)
            {
                return BuildButtonApprModel(new FromSeedAppearance()
                {
                    SeedId = seedHyperlink.seedId
                });
            }
            return null;
        }
        
        /// <summary>
        /// Returns null for non-user links. When the cached entry is null, a new UserData holding
        /// only the username is returned.
        /// </summary>
        public static UserData ParseUserFromHyperLink(IHyperlink hyperlink)
        {
            if (hyperlink is not UserHyperlink user)
                return null;
            return App.database.UserInfos[user.username] ?? new UserData(user.username);
        }

        public static Action GetHyperlinkOpener(IHyperlink hyperlink) => () => { App.openerHub.OpenAsync(hyperlink); };
        
        /// <summary>
        /// Every operation is recorded with the data updater. Only Receive, Show, ClickCloseButton,
        /// ClickContentButton and Wait map to a client event and are uploaded; any other operation
        /// maps to null.
        /// </summary>
        public static void HandleEventOperation(ServerEventData data, EventOperation eventOperation, ServerEventButtonData button = null)
        {
            App.dataUpdater.UpdateServerEventOperation(data, eventOperation);
            var clientEventType = GetEventTypeByAction(eventOperation);
            if (clientEventType != null) UploadData(clientEventType, data, button);
            
            Edn GetEventTypeByAction(EventOperation status)
            {
                return status switch
                {
                    EventOperation.Receive => Keyword.Action.ReceiveDirectEvent,
                    EventOperation.Show => Keyword.Action.ShowDirectEvent,
                    EventOperation.ClickCloseButton => Keyword.Action.CloseDirectEvent,
                    EventOperation.ClickContentButton => Keyword.Action.ClickDirectEvent,
                    EventOperation.Wait => Keyword.Action.WaitToPlayEvent,
                    _ => null
                };
            }
        }

        private static void UploadData(Edn clientEventType, ServerEventData data, ServerEventButtonData button = null)
        {
            // The client upload needs a statistic id, but the report below is always sent, using
            // NoStatisticId when the event has none.
            var statisticId = data.StatisticId;
            if (!string.IsNullOrEmpty(statisticId))
            {
                ClientSendEventComm.UploadAction(clientEventType, statisticId, button);
            }
            else
            {
                statisticId = "NoStatisticId";
            }
            
            // A throwaway view model is built only to reuse its mapping from EffectLevel to
            // EffectType.
            EffectType effectLevel = new DirectEventViewModel() { EffectLevel = data.Show?.EffectLevel ?? 0 }.EffectType;
            
            App.uniReport.Report(new[] { "ServerEvent", statisticId, Keyword.ToSafeString(clientEventType), 
                effectLevel.ToString() });
        }

        /// <summary>
        /// Overwrites the event's Type to Direct, records Show, and queues a plain direct view on
        /// the default pipe.
        /// </summary>
        public static QueueTask HandleUnknownEvent(ServerEventData eventData)
        {
            eventData.Type = ServerEventType.Direct;
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            return new QueueTask(
                BuildViewModel<DirectEventViewModel>(eventData),
                ServerEventController.GetDefaultPipeId());
        }

        private static void PushButtonClickEvent(ServerEventButtonData data, ServerEventData context)
        {
            App.Topics.Publish(new ButtonClickEvent() {data = data, context = context});
        }
    }
}
