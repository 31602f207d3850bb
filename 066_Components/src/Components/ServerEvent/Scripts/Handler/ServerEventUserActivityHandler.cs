/*
 * Records a user activity from a server event sent by a user. It then builds a DeskTipEventView
 * model and hands it to the lazy-load delegate from the constructor. Events whose From is not a
 * user link return null before anything is recorded. Big-win events also carry their win amount
 * into the model.
 */
using System.Threading.Tasks;
using Components.ServerEvent.View;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.ServerEvent.Scripts.Handler
{
    /// <summary>
    /// 服务器触发一条用户动态（留言）的事件
    /// </summary>
    public class ServerEventUserActivityHandler : AServerEventHandler
    {
        public delegate QueueTask HandleWithLazyLoad(ServerEventData rawData, DeskTipEventView.Model model);

        private readonly HandleWithLazyLoad _handleWithLazyLoad;

        public ServerEventUserActivityHandler(HandleWithLazyLoad handleWithLazyLoad)
        {
            _handleWithLazyLoad = handleWithLazyLoad;
        }
        
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData data)
        {
            if (!(data.From is UserHyperlink link))
            {
                return null;
            }
            
            IHyperlink linkTo = data.Location;
            // This step requires the event type to be Roast, Bless or BigWin. Those are the only
            // types ParseActivityType maps, and .Value on its null result throws.
            App.dataUpdater.UpdateUserActivity(new UserActivity
            {
                UserName = link.username,
                Location = linkTo,
                Message = data.Message,
                Type = ParseActivityType(data.Type).Value,
            });

            ServerEventHandlerComm.HandleEventOperation(data, EventOperation.Show);
            
            DeskTipEventView.Model model = ServerEventHandlerComm.BuildViewModel<DeskTipEventView.Model>(data);
            if (data is ServerBigWinEventData bigwinEventData)
            {
                model.WinMoney = bigwinEventData.winMoney;
            }
            return Task.FromResult(_handleWithLazyLoad.Invoke(data, model));
        }

        /// <summary>
        /// Maps the three event types that count as user activities; every other type gives null.
        /// </summary>
        private UserActivityType? ParseActivityType(ServerEventType eventType)
        {
            switch (eventType)
            {
                case ServerEventType.Roast:
                    return UserActivityType.Roast;
                case ServerEventType.Bless:
                    return UserActivityType.Bless;
                case ServerEventType.BigWin:
                    return UserActivityType.BigWin;
            }

            return null;
        }
    }
}
