/*
 * Handles server events that trigger a prop effect. It first refreshes stored info for the users
 * involved, then builds a DeskTipEventView model. The users are the sender when From is a user
 * link, otherwise the whole friend list. The model's prop data is looked up locally, by seed id
 * first and then by prop id. The model is handed to the lazy-load delegate from the constructor,
 * whose QueueTask becomes the result.
 */
using System;
using System.Threading.Tasks;
using Components.User;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    /// <summary>
    /// 服务器触发道具效果事件，支持延迟加载用来代表事件主体的道具信息。
    /// 通常，服务器触发的道具效果事件展示的道具大多是在牌桌场景使用过并配有实体的道具，
    /// 可以从当前牌桌获得。如果无法从牌桌获取，则从服务器请求。
    /// </summary>
    public class ServerEventPropUseHandler : AServerEventHandler
    {
        public delegate QueueTask HandleWithLazyLoad(ServerEventData rawData, DeskTipEventView.Model model);

        /// <summary>
        /// Owner-supplied step that turns the raw event and the prepared model into the final
        /// QueueTask.
        /// </summary>
        private readonly HandleWithLazyLoad _handleWithLazyLoad;

        public ServerEventPropUseHandler(HandleWithLazyLoad handleWithLazyLoad)
        {
            _handleWithLazyLoad = handleWithLazyLoad;
        }

        protected override async Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            string[] userNames;
            if (eventData.From is UserHyperlink link)
            {
                userNames = new[] { link.username };
            }
            else
            {
                userNames = App.database.UserInfo.Friends;
            }
            // HandleEvent runs after the sync so a failed user sync still queues the event.
            try
            {
                await App.dataUpdater.SyncUsersStoredInfo(userNames).ToTask();
            }
            catch (Exception)
            {
                // The event is still shown with the user info already stored.
            }
            return HandleEvent(eventData);
        }
        
        private QueueTask HandleEvent(ServerEventData eventData)
        {
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);

            DeskTipEventView.Model model = ServerEventHandlerComm.BuildViewModel<DeskTipEventView.Model>(eventData);

            if (eventData is ServerPropEventData propEffectEvent)
            {
                // Ids on the event itself win over those on its Prop, and a seed id takes
                // precedence over a prop id. When both are empty, PropData is left as
                // BuildViewModel produced it.
                string seedId = propEffectEvent.seedId ?? propEffectEvent.Prop?.SeedId, propId = propEffectEvent.propId ?? propEffectEvent.Prop?.PropId;
                if (!string.IsNullOrEmpty(seedId))
                {
                    model.PropData = App.database.GetSeed(seedId);
                }
                else if (!string.IsNullOrEmpty(propId))
                {
                    model.PropData = App.database.GetProp(propId);
                }
            }
            
            return _handleWithLazyLoad.Invoke(eventData, model);
        }
    }
}
