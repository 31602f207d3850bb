/*
 * Routes incoming server events to effect-specific handlers and assigns each event, and the queue
 * tasks it produces, to named display pipes. The constructor forwards raw events into the Clojure
 * dispatch system, hides event views when the user changes or Home is left, and builds the handler
 * registry. HandleServerEventData resolves an effect type and fills in a default pipe id. It then
 * publishes a ReceivedServerEventTopic carrying a deferred callback. When that callback runs, the
 * chosen handler produces queue tasks, and their enqueue type and pipe id are normalized. Pipes
 * are created lazily by id in _pipeHub and kept for the controller's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.GlobalScene;
using Components.ServerEvent.Scripts.Handler;
using Components.ServerEvent.View;
using Components.Topic;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events;
using UniRx;
using UnityEngine;

namespace Components.ServerEvent
{
    public class ServerEventController : IDisposable
    {
        private const string Tag = nameof(ServerEventController);

        private readonly IPub _pub;
        /// <summary>
        /// Maps pipe id to pipe. "non-blocking" is seeded in the constructor; every other id gets a
        /// plain ModelPipe over _pub the first time GetPipe asks for it.
        /// </summary>
        private readonly Dictionary<string, ModelPipe> _pipeHub;
        /// <summary>
        /// Subscriptions made in the constructor, released together in Dispose.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private ServerEventHandlerHub _serverEventHandlerHub;

        public ServerEventController(IPub pub)
        {
            _pub = pub;

            // init hub
            _pipeHub = new Dictionary<string, ModelPipe>();
            // This pipe publishes through NonblockingPub, whose Publish hands back an already
            // completed task, so awaiting a publish on this pipe does not wait for the inner
            // publish.
            _pipeHub.Add("non-blocking", new ModelPipe(new NonblockingPub(pub)));

            // Raw events are not handled here; each is wrapped in a map with event-id
            // :new-server-event and handed to the Clojure system.
            ServerEventCommNew.EventStream.Subscribe(o =>
            {
                App.CljSystem.Dispatch(Clj.Map(Clj.Keyword("event-id"), Clj.Keyword("new-server-event"),
                    Clj.Keyword("raw-event"), o));
            }).AddTo(_disposables);

            App.Topics.Subscribe<LoginSuccessTopic>(topic =>
            {
                // Only a different user triggers this: stored server events are cleared and every
                // existing pipe is told to hide, so the previous user's events do not stay
                // visible.
                if (topic.IsUserChanged)
                {
                    App.dataUpdater.ClearServerEvents();
                    HideEventViews();
                }
            }).AddTo(_disposables);
            App.Topics.Subscribe<SceneChangeTopic>(topic =>
            {
                // Leaving Home publishes the hide model straight to the view-model pubsub rather
                // than through any pipe.
                if (topic.From == SceneType.Home)
                {
                    App.viewModelPubsub.Publish(new DirectEventViewModel
                    {
                        EffectLevel = 100,
                        EventType = 0,
                        isShow = false
                    });
                }
            }).AddTo(_disposables);

            // The handler hub is built last; HandleServerEventData depends on it being set.
            InitHandlerHub();
        }

        /// <summary>
        /// Registers one handler per effect type; the default handler goes to the hub constructor
        /// separately from these registrations.
        /// </summary>
        private void InitHandlerHub()
        {
            var defaultHandler = new ServerEventDefaultHandler();
            _serverEventHandlerHub = new ServerEventHandlerHub(defaultHandler);
            _serverEventHandlerHub.Register(ServerEventEffectType.None,
                new ServerEventNoneHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.HighlightStore,
                new ServerEventHighlightStoreHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.TrashTalk,
                new ServerEventTrashTalkHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.FriendHome,
                new ServerEventFriendHomeHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Drops,
                new ServerDropsHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Input,
                new ServerEventInputHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.TableTop,
                new ServerEventTableTopHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Broadcast,
                new ServerEventBroadcastHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.TaskExpired,
                new ServerEventTaskExpiredHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Reward,
                new ServerEventRewardHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Basic,
                new ServerEventSimpleHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.PopUpMax,
                new ServerEventMaxHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Podium,
                new ServerEventPodiumHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Gifts,
                new ServerEventGiftsHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.RankBoard,
                new ServerEventRankBoardHandler());

            // One desk-character instance is shared: four other handlers receive its
            // HandleWithLazyLoad or HandleEventData as delegates. Their events therefore end up
            // processed by the same object, matching GetDefaultPipeId, which sends all five
            // effects to the "DeskCharacter" pipe.
            var deskCharacterHandler = new ServerEventDeskCharacterHandler();
            _serverEventHandlerHub.Register(ServerEventEffectType.DeskCharacter,
                deskCharacterHandler);
            _serverEventHandlerHub.Register(ServerEventEffectType.UserActivity,
                new ServerEventUserActivityHandler(deskCharacterHandler.HandleWithLazyLoad));
            _serverEventHandlerHub.Register(ServerEventEffectType.PropUse,
                new ServerEventPropUseHandler(deskCharacterHandler.HandleWithLazyLoad));
            _serverEventHandlerHub.Register(ServerEventEffectType.InteractiveRequest,
                new ServerEventInteractiveRequestHandler(deskCharacterHandler.HandleEventData));
            _serverEventHandlerHub.Register(ServerEventEffectType.InteractiveRespond,
                new ServerEventInteractiveRespondHandler(deskCharacterHandler.HandleEventData));

            _serverEventHandlerHub.Register(ServerEventEffectType.Prop,
                new ServerEventPropHandler());
            _serverEventHandlerHub.Register(ServerEventEffectType.Task,
                new ServerEventTaskHandler());
        }

        public void Dispose()
        {
            // Clearing after disposing makes a second Dispose call do nothing.
            _disposables.ForEach(d => d.Dispose());
            _disposables.Clear();
        }

        /// <summary>
        /// Deferred producer carried by ReceivedServerEventTopic; a null list means the handler
        /// produced nothing to enqueue.
        /// </summary>
        public delegate Task<List<QueueTask>> GetQueueTasks(ServerEventData data);

        public void HandleServerEventData(ServerEventData eventData)
        {
            // Computed before Show is touched. An explicit EffectType wins; otherwise it is
            // derived from Type.
            var eventEffect = GetEventEffect(eventData);
            // Guarantees Show exists, so GetPipe, IsDefaultSituation and the player can
            // dereference it. Only a missing PipeId is defaulted: a Broadcast event without one
            // gets "Broadcast", while an explicit id is kept.
            eventData.Show ??= new ServerEventShowData();
            var sData = eventData.Show;
            sData.PipeId ??= GetDefaultPipeId(eventEffect);

            // Log it
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Receive);
            // The handler is resolved now but only invoked when a subscriber runs the topic's
            // callback, possibly much later after delays or condition waits.
            var handler = _serverEventHandlerHub.GetHandler(eventEffect);
            App.Topics.Publish(new ReceivedServerEventTopic(eventData, async (data) =>
            {
                // A handler returning a null Task is treated like one returning a null list;
                // either way nothing is normalized and null is passed on.
                var qTasks = await (handler.HandleServerEventData(data) ?? Task.FromResult<List<QueueTask>>(null));
                if (qTasks == null) return null;
                // Uses the captured sData (the Show object at publish time), not data.Show, for
                // the pipe id and enqueue type.
                InitializeQueueTaskAndFormatId(qTasks, idFromData: sData.PipeId, enqueueType: sData.EnqueueType);
                return qTasks;
            }));
        }

        /// <summary>
        /// Unmapped types such as Basic fall to Default, which GetDefaultPipeId turns into
        /// "left-middle".
        /// </summary>
        private static ServerEventEffectType GetEventEffect(ServerEventData eventData)
        {
            if (eventData.EffectType != ServerEventEffectType.Default) return eventData.EffectType;
            ServerEventEffectType effect;
            switch (eventData.Type)
            {
                case ServerEventType.EnterServer:
                case ServerEventType.LeaveServer:
                    effect = ServerEventEffectType.UserActivity;
                    break;
                case ServerEventType.PropUse:
                case ServerEventType.PropNew:
                    effect = ServerEventEffectType.PropUse;
                    break;
                case ServerEventType.Broadcast:
                    effect = ServerEventEffectType.Broadcast;
                    break;
                case ServerEventType.TaskProgress:
                    effect = ServerEventEffectType.Task;
                    break;
                case ServerEventType.Prop:
                    effect = ServerEventEffectType.Prop;
                    break;
                case ServerEventType.HighlightStore:
                    effect = ServerEventEffectType.HighlightStore;
                    break;
                case ServerEventType.RankSignUp:
                case ServerEventType.RankStart:
                case ServerEventType.RankChange:
                case ServerEventType.RankNoBoarding:
                case ServerEventType.FinalRank:
                case ServerEventType.RankCancel:
                case ServerEventType.RankFailed:
                    effect = ServerEventEffectType.RankBoard;
                    break;
                case ServerEventType.InteractiveRequest:
                    effect = ServerEventEffectType.InteractiveRequest;
                    break;
                case ServerEventType.InteractiveRespond:
                    effect = ServerEventEffectType.InteractiveRespond;
                    break;
                case ServerEventType.TaskExpired:
                    effect = ServerEventEffectType.TaskExpired;
                    break;
                case ServerEventType.DeskCharacter:
                    effect = ServerEventEffectType.DeskCharacter;
                    break;
                case ServerEventType.Reward:
                    effect = ServerEventEffectType.Reward;
                    break;
                case ServerEventType.Drops:
                    effect = ServerEventEffectType.Drops;
                    break;
                case ServerEventType.TrashTalk:
                    effect = ServerEventEffectType.TrashTalk;
                    break;
                default:
                    effect = ServerEventEffectType.Default;
                    break;
            }

            return effect;
        }

        /// <summary>
        /// Groups effects into shared pipes. Reward gets its own "Reward" pipe. PropUse shares
        /// "DeskCharacter". Default and any unlisted effect land on "left-middle".
        /// </summary>
        private static string GetDefaultPipeId(ServerEventEffectType type)
        {
            string pipeId;
            switch (type)
            {
                case ServerEventEffectType.None:
                case ServerEventEffectType.HighlightStore:
                case ServerEventEffectType.Drops:
                case ServerEventEffectType.TrashTalk:
                case ServerEventEffectType.Input:
                case ServerEventEffectType.FriendHome:
                    pipeId = "non-blocking";
                    break;
                case ServerEventEffectType.Broadcast:
                case ServerEventEffectType.Reward:
                case ServerEventEffectType.TableTop:
                    pipeId = type.ToString();
                    break;
                case ServerEventEffectType.UserActivity:
                case ServerEventEffectType.PropUse:
                case ServerEventEffectType.DeskCharacter:
                case ServerEventEffectType.InteractiveRequest:
                case ServerEventEffectType.InteractiveRespond:
                    pipeId = ServerEventEffectType.DeskCharacter.ToString();
                    break;
                case ServerEventEffectType.Prop:
                case ServerEventEffectType.Task:
                    pipeId = "task-and-task-reward";
                    break;
                case ServerEventEffectType.TaskExpired:
                case ServerEventEffectType.Podium:
                case ServerEventEffectType.Gifts:
                    pipeId = "center";
                    break;
                case ServerEventEffectType.PopUpMax:
                case ServerEventEffectType.RankBoard:
                    pipeId = "full-screen";
                    break;
                default:
                    pipeId = "left-middle";
                    break;
            }

            return pipeId;
        }

        /// <summary>
        /// Evaluates to "left-middle", the baseline id InitializeQueueTaskAndFormatId compares task
        /// pipe ids against.
        /// </summary>
        internal static string GetDefaultPipeId()
        {
            return GetDefaultPipeId(ServerEventEffectType.Default);
        }

        internal static string GetDefaultPipeId(ServerEventData data)
        {
            var type = GetEventEffect(data);
            return GetDefaultPipeId(type);
        }
        
        internal static void SetCentralRegionPipeId(ServerEventData data)
        {
            data.Show.PipeId = "center";
        }

        /// <summary>
        /// True whenever the stored id equals the computed default, including when it was set
        /// explicitly to that same value; requires Show to be non-null.
        /// </summary>
        internal static bool IsDefaultSituation(ServerEventData data)
        {
            return data.Show.PipeId == GetDefaultPipeId(data);
        }

        internal ModelPipe GetPipe(ServerEventData data)
        {
            return GetPipe(data.Show.PipeId);
        }

        /// <summary>
        /// Any id string, including composed ones like "center-X", gets its own pipe on first
        /// request.
        /// </summary>
        internal ModelPipe GetPipe(string pipeId)
        {
            if (!_pipeHub.TryGetValue(pipeId, out var hub))
            {
                hub = new ModelPipe(_pub);
                _pipeHub.Add(pipeId, hub);
            }

            return hub;
        }

        private void InitializeQueueTaskAndFormatId(List<QueueTask> qTasks, string idFromData,
            EnqueueType enqueueType)
        {
            qTasks.ForEach(qt =>
            {
                // Enqueue type precedence: the event's configured type overrides every task. Next
                // comes a task's own configured type. Otherwise a task gets Head when the event
                // pipe is center, full-screen or left-middle, or the task's pipe is "left-middle";
                // all other cases get Tail. Example: event pipe "Broadcast" and an unconfigured
                // task with no pipe give Tail.
                if (enqueueType != EnqueueType.Unconfigured) qt.EnqueueType = enqueueType;
                else if (qt.EnqueueType == EnqueueType.Unconfigured)
                    qt.EnqueueType = idFromData is "center" or "full-screen" or "left-middle" ||
                                     qt.PipeId == GetDefaultPipeId()
                        ? EnqueueType.Head
                        : EnqueueType.Tail;
                // Tasks without a pipe, and all tasks of events on the non-blocking pipe, simply
                // take the event's pipe id.
                if (string.IsNullOrEmpty(qt.PipeId) || idFromData == "non-blocking")
                {
                    qt.PipeId = idFromData;
                    return;
                }

                // it's default situation
                if (qt.PipeId == GetDefaultPipeId() || qt.PipeId == "non-blocking") return;
                // Otherwise the task's pipe is qualified by the event's. For example, event
                // "center" and task "X" give "center-X", a separate lazily created pipe.
                qt.PipeId = idFromData + "-" + qt.PipeId;
            });
        }

        
        
        //自定义端口以便全局隐藏所有事件类型
        private void HideEventViews()
        {
            // Only pipes created so far receive the hide model; pipes created later are
            // unaffected.
            _pipeHub.ForEach(pair =>
            {
                pair.Value.SeqPush(new DirectEventViewModel
                {
                    isShow = false,
                });
            });
        }

        /// <summary>
        /// Wraps an IPub so Publish starts the inner publish but returns Task.CompletedTask instead
        /// of its task.
        /// </summary>
        private class NonblockingPub : IPub
        {
            private readonly IPub _pub;

            internal NonblockingPub(IPub pub)
            {
                _pub = pub;
            }

            public Task Publish(object topic)
            {
                _pub.Publish(topic);
                return Task.CompletedTask;
            }

            /// <summary>
            /// Queue creation is forwarded unchanged to the wrapped publisher.
            /// </summary>
            public IPubQueue AddPubQueue() => _pub.AddPubQueue();
        }
    }
}
