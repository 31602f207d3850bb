/*
 * Shows table-top server events that have a message, and picks the view by the current scene. In
 * the room scene it builds a rank desktop message model, copying colors and syncing any listed
 * seeds. Elsewhere it builds a direct event model, which is routed to the default pipe for
 * default-situation events.
 */
using System;
using System.Threading.Tasks;
using Components.RankBoard;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventTableTopHandler : AServerEventHandler
    {
        /// <summary>
        /// True only while the loaded scene is the room scene; it is read once for each event.
        /// </summary>
        private bool IsInGame => SceneLoader.Instance.NowSceneName == SceneType.RoomScene;
        
        protected override async Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (String.IsNullOrEmpty(eventData.Message)) return null;

            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);

            if (IsInGame)
            {
                // 排行榜
                var serverEvent = ServerEventHandlerComm.BuildViewModel<RankDesktopMessageView.Model>(eventData);
                // Colors and seeds are copied only for ServerTableTopEventData; other event types
                // keep what BuildViewModel set.
                if (eventData is ServerTableTopEventData serverTableTopEventData)
                {
                    serverEvent.BackgroundColor = serverTableTopEventData.BackgroundColor;
                    serverEvent.MessageColor = serverTableTopEventData.MessageColor;
                    // 处理道具（来自世界频道）
                    if (eventData.SeedIds.SafeLength() > 0)
                    {
                        var seeds = new System.Collections.Generic.List<Nornerio.CoreData.Prop.PropertySeed>();
                        // Seeds are awaited one at a time, so the array keeps the order of
                        // SeedIds. A failed sync ends the whole handler with that exception.
                        foreach (var seedId in eventData.SeedIds)
                        {
                            seeds.Add(await App.dataUpdater.GetOrSyncSeed(seedId).ToTask());
                        }

                        serverEvent.Seeds = seeds.ToArray();
                    }
                }
                
                return new QueueTask(new RankEventDesktopViewModel
                {
                    viewType = RankEventDesktopViewType.Desktop,
                    scene = SceneType.RoomScene,
                    serverEvent = serverEvent
                });
            }
            else
            {
                var viewModel = ServerEventHandlerComm.BuildViewModel<DirectEventViewModel>(eventData);
                
                if (ServerEventController.IsDefaultSituation(eventData))
                {
                    return new QueueTask(viewModel, ServerEventController.GetDefaultPipeId());
                }

                return new QueueTask(viewModel);
            }
        }
    }
}
